/*
 * Turns a codec error code into localized message text. GetErrorMessage builds a table of the
 * twelve messages from StringTable's culture-aware format methods, indexes it by code, and throws
 * IllegalArgumentException for any other code.
 */
using SelviZa.Exceptions;
using SelviZa.PointCloudEngine.Codecs.C10Image.StringTable;

namespace SelviZa.PointCloudEngine.Codecs.C10Image.StringTable
{
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class C10ImageString
	{
		public static string GetErrorMessage(int code)
		{
			// The table is rebuilt on every call, so all twelve strings are looked up in the
			// current Culture. Slot 0 is a placeholder, so each index equals its code.
			string[] errorStr =
			{
				"",                                                        //0
				StringTable.JPEGIMAGEINPUTFILEERRORFormat(),               //1
				StringTable.JPEG2IMAGEOUTPUTFILEERRORFormat(),             //2
				StringTable.JPEG2IMAGEINPUTFORMATERRORFormat(),            //3
				StringTable.JPEG2IMAGEOUTPUTFORMATERRORFormat(),           //4
				StringTable.JPEG2IMAGEDECODEERROR1Format(),                //5
				StringTable.JPEG2IMAGEDECODEERROR2Format(),                //6
				StringTable.JPEG2IMAGEINDEXWRITEFILEERRORFormat(),         //7
				StringTable.JPEG2IMAGEMALLOCERRORFormat(),                 //8
				StringTable.JPEG2IMAGEPARAMETERERRORFormat(),              //9
				StringTable.JPEG2IMAGEHEADERERRORFormat(),                 //10
				StringTable.JPEG2IMAGEINVALIDBAYERPATTERNERRORFormat(),    //11
				StringTable.JPEG2IMAGEUNSUPPORTEDRGBCONVERTIONERRORFormat() //12
			};

			// Negative codes map to their positive counterparts, so -5 and 5 both return entry 5;
			// int.MinValue makes Math.Abs throw OverflowException first.
			code = System.Math.Abs(code);

			// Zero fails this test, so code 0 throws instead of returning the empty placeholder.
			if (code >= 1 && code <= 12 && code < errorStr.Length)
			{
				return errorStr[code];
			}

			// Unhandled codec error code.
			throw new IllegalArgumentException();
		}
	}
}
