/*
 * Supplies named Rgba colors and converts HSV to Rgba. Each named color is built anew on every get
 * with a fourth component of 0, while FromHsv sets that component to 255.
 */
using SelviZa.LinearAlgebra;

namespace SelviZa.RenderingSample {
	public static class RgbaUtilities {
		public static Rgba White {
			get {
				return new Rgba(255, 255, 255, 0);
			}
		}
		public static Rgba Black {
			get {
				return new Rgba(0, 0, 0, 0);
			}
		}
		public static Rgba Red {
			get {
				return new Rgba(255, 0, 0, 0);
			}
		}
		public static Rgba Green {
			get {
				return new Rgba(0, 255, 0, 0);
			}
		}
		public static Rgba Blue {
			get {
				return new Rgba(0, 0, 255, 0);
			}
		}
		public static Rgba Yellow {
			get {
				return new Rgba(255, 255, 0, 0);
			}
		}

		/// <summary>
		/// BoundValue clamps hue to 0..1, but saturation and value are not clamped; a saturation of
		/// 0 or below returns gray at value.
		/// </summary>
		public static Rgba FromHsv(double hue, double saturation, double value) {
			double r = value;
			double g = value;
			double b = value;
			if(saturation > 0.0) {
				// Scaling to 0..6 selects one of six hue sectors; a hue of 1.0 gives 6, which
				// wraps to sector 0.
				hue = 6.0 * MathUtilities.BoundValue(hue, 0.0, 1.0);
				int hueI = (int)hue;
				if(hueI == 6) {
					hueI = 0;
					hue = 0.0;
				}
				double hueOffset = hue - hueI;
				// Example: hue 0.25, saturation 1 and value 1 give sector 1, offset 0.5 and p 0.5,
				// so the truncating casts yield (127, 255, 0).
				double	q = value * (1.0 - saturation),
						p = value * (1.0 - saturation * hueOffset),
						t = value * (1.0 - saturation * (1.0 - hueOffset));
				switch(hueI) {
				case 0:
					r = value;
					g = t;
					b = q;
					break;
				case 1:
					r = p;
					g = value;
					b = q;
					break;
				case 2:
					r = q;
					g = value;
					b = t;
					break;
				case 3:
					r = q;
					g = p;
					b = value;
					break;
				case 4:
					r = t;
					g = q;
					b = value;
					break;
				default: // 5
					r = value;
					g = q;
					b = p;
					break;
				}
			}
			return new Rgba((byte)(r * 255), (byte)(g * 255), (byte)(b * 255), 255);
		}
	}
}
