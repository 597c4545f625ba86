namespace IQOPENLib
{
    // Interfaces of the type library that the interop files name but do not hold. They are
    // declared empty: the members each coclass reaches sit on the IiQ*If interfaces.

    /// <summary>
    /// Common base of the licensed interfaces. Empty: each derived interface redeclares License
    /// first, so its own vtable keeps that slot.
    /// </summary>
    public interface IiQLicensedInterfaceIf
    {
    }

    // Coclass interfaces: each names the default interface of its coclass.
    public interface iQLibIf : IiQLibIf
    {
    }

    public interface iQLicenseIf : IiQLicenseIf
    {
    }

    public interface iQLicenseManagerIf : IiQLicenseManagerIf
    {
    }

    public interface iQObjectIf : IiQObjectIf
    {
    }

    public interface iQAttributeIf : IiQAttributeIf
    {
    }

    public interface iQFitObjIf : IiQFitObjIf
    {
    }

    public interface iQScanFitObjIf : IiQScanFitObjIf
    {
    }

    public interface iQScanObjIf : IiQScanObjIf
    {
    }

    public interface iQSelectionBorderIf : IiQSelectionBorderIf
    {
    }

    public interface iQSphereObjIf : IiQSphereObjIf
    {
    }

    public interface VELNONORScanAnglesIf : IFAROScanAnglesIf
    {
    }

    // Source (event) interfaces and their managed event interfaces; no events are declared.
    public interface _IiQAttributeIfEvents
    {
    }

    public interface _IiQFitObjIfEvents
    {
    }

    public interface _IiQLicenseManagerIfEvents
    {
    }

    public interface _IiQObjectIfEvents
    {
    }

    public interface _IiQScanFitObjIfEvents
    {
    }

    public interface _IiQScanObjIfEvents
    {
    }

    public interface _IiQSelectionBorderIfEvents
    {
    }

    public interface _IiQSphereObjIfEvents
    {
    }

    public interface _IiQAttributeIfEvents_Event
    {
    }

    public interface _IiQFitObjIfEvents_Event
    {
    }

    public interface _IiQLicenseManagerIfEvents_Event
    {
    }

    public interface _IiQObjectIfEvents_Event
    {
    }

    public interface _IiQScanFitObjIfEvents_Event
    {
    }

    public interface _IiQScanObjIfEvents_Event
    {
    }

    public interface _IiQSelectionBorderIfEvents_Event
    {
    }

    public interface _IiQSphereObjIfEvents_Event
    {
    }
}
