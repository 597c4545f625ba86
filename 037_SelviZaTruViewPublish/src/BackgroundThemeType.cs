namespace SelviZa.TruViewPublish {
    using System.Reflection;

    /// <summary>
    /// The numeric values are explicit and are the values that get transmitted. Members that are
    /// renamed or renumbered will no longer match the stored or remote values.
    /// </summary>
    [Obfuscation(Exclude=true, ApplyToMembers=true)]
public enum BackgroundThemeType {

    /// <summary>
    /// Winter grey background
    /// </summary>
    WinterGrey=0,

    /// <summary>
    /// Deep blue background
    /// </summary>
    DeepBlue=1,

    /// <summary>
    /// Modelspace grey background
    /// </summary>
    Modelspace=2,

    /// <summary>
    /// Daylight grey background
    /// </summary>
    Daylight=3,

    /// <summary>
    /// OpenField grey background
    /// </summary>
    OpenField=4,

    /// <summary>
    /// Gradient shades from light to darkest grey
    /// </summary>
    Grey1=5,

    /// <summary>
    /// Lightest to medium grey background with
    /// shade of green
    /// </summary>
    Grey2=6,

    /// <summary>
    /// Gradient Bluish-grey background
    /// </summary>
    BlueGrey=7,

    /// <summary>
    /// Darkest blue background
    /// </summary>
    BlueBlack=8,

    /// <summary>
    /// Gradient light blue theme
    /// </summary>
    LightBlue=9
    }
}
