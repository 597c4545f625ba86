/*
 * Holds the settings of one scan filter for a given model number: enable flags and limits for
 * intensity, the invalid-angle skirt, mixed pixels, range, single pixels and overload. The int
 * constructor sets defaults that depend on the model and stores the rendered element text in
 * FilterSettings. The string constructor instead keeps the text it is given and only takes the
 * model number from it. ToString and FromString carry the values as a comma-separated list,
 * ToXmlString renders one HDS element with a bit mask of the enable flags, and Copy duplicates
 * every field.
 */
using System;

using System.Globalization;

namespace TaskModel
{
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class ZfsFilter
    {
        private const String AttRflag = "flag";
        private const String AttrMinrf = "minrf";
        private const String AttrMaxrf = "maxrf";
        private const String AttrSkirt = "skirt";
        private const String AttrMixpixel = "mixpixel";
        private const String AttrMixangle = "mixangle";
        private const String AttrMinr = "minr";
        private const String AttrMaxr = "maxr";
        private const String AttrSinglepixel = "singlepixel";
        private const String AttrOverload = "overload";
        private const String AttrCorrectForTilt = "correctForTilt";

        /// <summary>
        /// True only for model 7000, whatever the value of CorrectForTilt. It decides bit 64 of the
        /// flag mask and whether the correctForTilt attribute is written.
        /// </summary>
        public bool BCorrcectForTilt
        {
            get
            {
                return ((_Model == 7000));
            }
        }
        /// <summary>
        /// The value written as the correctForTilt attribute. It appears in the XML only when
        /// BCorrcectForTilt is true.
        /// </summary>
        public bool CorrectForTilt = false;

        public int Model { get { return _Model; } }
        public bool BIntensity = true;
        public bool BInvalidSkirt = true;
        public bool BMixedPixel = true;
        public bool BRange = true;
        public bool BSingleFilter = true;
        public bool BOverload = true;

        public double MinIntensity = 0.06;
        public double MaxIntensity = 100;
        public double InvalidAngle = 25;
        public int MixPixels = 6;
        public double MixPixelAngle = 2;
        public double MinRange = 0.5;
        public double MaxRange = 53.5;
        public int SinglePixel = 2;
        public int Overload = 5718750;

        // use Xml
        public string FilterSettings = "";

        private int _Model = 4500;

        /// <summary>
        /// The four characters after the first "HDS" become the model, so "&lt;HDS6100 flag=..."
        /// gives 6100. Without "HDS" the model stays 4500. There must be at least four characters
        /// after "HDS" for Substring. None of the other fields are parsed from the text.
        /// </summary>
        public ZfsFilter(String settings)
        {
            FilterSettings = settings;
            int i = settings.IndexOf("HDS");
            if (i >= 0)
            {
                _Model = XmlUtils.IntFromString(settings.Substring(i + 3, 4));
            }
        }
        /// <summary>
        /// The defaults depend on the model. 4500 gives MaxRange 53.5, no overload check,
        /// MinIntensity 0.06 and MaxIntensity 100. 6100 gives MaxRange 79, the overload check on,
        /// MinIntensity 0.1 and MaxIntensity 100. 7000 gives MaxRange 187, the overload check on,
        /// MinIntensity 0.1 and MaxIntensity 120.
        /// </summary>
        public ZfsFilter(int model)
        {
            _Model = model;
            if (_Model == 4500)
            {
                MaxRange = 53.5;
                BOverload = false;
            }
            else if (_Model == 7000)
            {
                MaxRange = 187;
                BOverload = true;
            }
            else
            {
                MaxRange = 79.0;
                BOverload = true;
            }
            // This covers 6000, 6100, 6200 and 7000, so only 4500 keeps 0.06 among the models
            // GlobalZfsSetting creates.
            if (_Model >= 6000)
            {
                MinIntensity = 0.1;
            }
            if (_Model == 7000)
            {
                MaxIntensity = 120;
            }
            else
            {
                MaxIntensity = 100;
            }
            //<HDS3000 flag="1" minrf="0" maxrf="18.8" skirt="30" mixpixel="5" mixangle="2" minr="0.5" maxr="79" singlepixel="2" overload="2147483647" />
            FilterSettings = ToXmlString();
        }

        /// <summary>
        /// Writes sixteen comma-separated fields in the order FromString reads them, followed by a
        /// trailing comma. Booleans come out as "True" or "False", and integers use the invariant
        /// culture. The model number and FilterSettings are not included.
        /// </summary>
        public override String ToString()
        {
            String str = "";
            str = BIntensity + "," + BInvalidSkirt + "," + BMixedPixel + "," + BRange + "," + BSingleFilter + "," + BOverload + "," + XmlUtils.StringFromDouble(MinIntensity) + "," + XmlUtils.StringFromDouble(MaxIntensity)
                + "," + XmlUtils.StringFromDouble(InvalidAngle) + "," + MixPixels.ToString(CultureInfo.InvariantCulture) + "," + XmlUtils.StringFromDouble(MixPixelAngle) + "," + XmlUtils.StringFromDouble(MinRange)
                + ","+ XmlUtils.StringFromDouble(MaxRange) + "," + SinglePixel.ToString(CultureInfo.InvariantCulture)+ "," + Overload.ToString(CultureInfo.InvariantCulture) + "," + CorrectForTilt.ToString(CultureInfo.InvariantCulture) + ",";
            return str;
        }

        /// <summary>
        /// Fewer than 12 tokens change nothing. Fields are assigned one by one, so a bad token
        /// stops the read there: fields before it are updated and fields after it are not.
        /// Boolean.Parse accepts "True" or "false" in any case.
        /// </summary>
        public void FromString(String str)
        {
            try
            {
                string[] tokens = str.Split(new char[] { ',' });
                if (tokens.Length >= 12)
                {
                    int i = 0;
                    BIntensity = Boolean.Parse(tokens[i++]);
                    BInvalidSkirt = Boolean.Parse(tokens[i++]);
                    BMixedPixel = Boolean.Parse(tokens[i++]);
                    BRange = Boolean.Parse(tokens[i++]);
                    BSingleFilter = Boolean.Parse(tokens[i++]);
                    BOverload = Boolean.Parse(tokens[i++]);
                    MinIntensity = XmlUtils.DoubleFromString(tokens[i++]);
                    MaxIntensity = XmlUtils.DoubleFromString(tokens[i++]);
                    InvalidAngle = XmlUtils.DoubleFromString(tokens[i++]);       // in degree
                    MixPixels = XmlUtils.IntFromString(tokens[i++]);
                    MixPixelAngle = XmlUtils.DoubleFromString(tokens[i++]);
                    MinRange = XmlUtils.DoubleFromString(tokens[i++]);
                    MaxRange = XmlUtils.DoubleFromString(tokens[i++]);
                    SinglePixel = XmlUtils.IntFromString(tokens[i++]);
                    Overload = XmlUtils.IntFromString(tokens[i++]);
                    CorrectForTilt = XmlUtils.BoolFromString(tokens[i++]);
                }
            }
            catch (Exception)
            {
            }
        }

        private int GetFlags()
        {
            // The bits are: intensity 1, skirt 2, mixed pixel 4, range 8, single filter 16,
            // overload 32, tilt 64 (model 7000 only). The 4500 defaults give 1+2+4+8+16 = 31, and
            // 7000 with everything on gives 127.
            return (BIntensity ? 1 : 0) + (BInvalidSkirt ? 2 : 0) + (BMixedPixel ? 4 : 0) + (BRange ? 8 : 0) + (BSingleFilter ? 16 : 0) + (BOverload ? 32 : 0) + (BCorrcectForTilt ? 64 : 0);
        }
        /// <summary>
        /// Builds a self-closing element whose tag is HDS plus the model number, for example
        /// &lt;HDS4500 flag="31" minrf=... /&gt;, with the attribute names from the constants
        /// above. FilterSettings is not updated by this call.
        /// </summary>
        public string ToXmlString()
        {
            //<HDS3000 flag="1" minrf="0" maxrf="18.8" skirt="30" mixpixel="5" mixangle="2" minr="0.5" maxr="79" singlepixel="2" overload="2147483647" />
            //<HDS6100 flag="7" minrf="0.1" maxrf="38" skirt="30" mixpixel="5" mixangle="2" minr="0.5" maxr="79" singlepixel="2" overload="2147483647" />
            string filterXMLString = string.Format("<HDS{0}", XmlUtils.StringFromInt(_Model));
            filterXMLString += string.Format(" {0}=\"{1}\"", AttRflag, XmlUtils.StringFromInt(GetFlags()));
            filterXMLString += string.Format(" {0}=\"{1}\" {2}=\"{3}\"", AttrMinrf, XmlUtils.StringFromDouble(MinIntensity), AttrMaxrf, XmlUtils.StringFromDouble(MaxIntensity));

            filterXMLString += string.Format(" {0}=\"{1}\"", AttrSkirt, XmlUtils.StringFromDouble(InvalidAngle));
            filterXMLString += string.Format(" {0}=\"{1}\" {2}=\"{3}\"", AttrMixpixel, XmlUtils.StringFromInt(MixPixels), AttrMixangle, XmlUtils.StringFromDouble(MixPixelAngle));
            filterXMLString += string.Format(" {0}=\"{1}\" {2}=\"{3}\"", AttrMinr, XmlUtils.StringFromDouble(MinRange), AttrMaxr, XmlUtils.StringFromDouble(MaxRange));
            filterXMLString += string.Format(" {0}=\"{1}\"", AttrSinglepixel, XmlUtils.StringFromDouble(SinglePixel));
            filterXMLString += string.Format(" {0}=\"{1}\"", AttrOverload, XmlUtils.StringFromInt(Overload));
            // The tilt attribute is written only for model 7000, in lower case as "true" or
            // "false".
            if (BCorrcectForTilt)
            {
                filterXMLString += string.Format(" {0}=\"{1}\"", AttrCorrectForTilt, CorrectForTilt.ToString().ToLower());
            }
            filterXMLString += string.Format(" />");
            return filterXMLString;
        }

        public ZfsFilter(ZfsFilter that)
        {
            Copy(that);
        }

        /// <summary>
        /// Copies every field, including the model and FilterSettings, so the copy produces the
        /// same ToString and ToXmlString as the source.
        /// </summary>
        public void Copy(ZfsFilter that)
        {
            BIntensity = that.BIntensity;
            BInvalidSkirt = that.BInvalidSkirt;
            BMixedPixel = that.BMixedPixel;
            BRange = that.BRange;
            BSingleFilter = that.BSingleFilter;
            BOverload = that.BOverload;
            MinIntensity = that.MinIntensity;
            MaxIntensity = that.MaxIntensity; 
            InvalidAngle = that.InvalidAngle;
            MixPixels = that.MixPixels;
            MixPixelAngle = that.MixPixelAngle;
            MinRange = that.MinRange;
            MaxRange = that.MaxRange;
            SinglePixel = that.SinglePixel;
            Overload = that.Overload;
            CorrectForTilt = that.CorrectForTilt;
            FilterSettings = that.FilterSettings;
            _Model = that._Model;
        }
    }
}
