namespace SelviZa.TruViewPublish {
    using System.Reflection;

    /// <summary>
    /// These values are part of the contract. Architectural and FeetInches are kept as separate
    /// values, and the numbering from 0 to 7 must stay stable.
    /// </summary>
    [Obfuscation(Exclude=true, ApplyToMembers=true)]
public enum UnitFormat {

    /// <summary>
    /// This displayes the units in Meters
    /// </summary>
    Meters=0,

    /// <summary>
    /// This displayes the units in Centimeters
    /// </summary>
    Centimeters=1,
    
    /// <summary>
    /// This displayes the units in Millimeters
    /// </summary>
    Millimeters=2,

    /// <summary>
    /// This displayes the units in Architectural (feet and Inches)
    /// </summary>
    Architectural=3,

    /// <summary>
    /// This displayes the units in Feet (decimal)
    /// </summary>
    Feet=4,

    /// <summary>
    /// This displayes the units in Feet and Inches
    /// </summary>
    FeetInches=5,

    /// <summary>
    /// This displayes the units in Inches
    /// </summary>
    Inches=6,

    /// <summary>
    /// This displayes the units in Yards
    /// </summary>
    Yards=7

    }
}
