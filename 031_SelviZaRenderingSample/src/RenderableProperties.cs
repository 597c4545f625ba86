using System;

namespace SelviZa.RenderingSample
{
	/// <summary>
	/// How a renderable is coloured: front and back colours and the material values.
	/// </summary>
	public struct RenderableProperties
	{
		private Rgba _DiffuseColor;
		private Rgba _SpecularColor;
		private Rgba _BackDiffuseColor;
		private Rgba _BackSpecularColor;
		private Single _Shininess;
		private Single _Emission;

		/// <param name="diffuseColor">The colour lines and faces are drawn in.</param>
		public RenderableProperties(Rgba diffuseColor, Rgba specularColor, Rgba backDiffuseColor, Rgba backSpecularColor, Single shininess, Single emission)
		{
			_DiffuseColor = diffuseColor;
			_SpecularColor = specularColor;
			_BackDiffuseColor = backDiffuseColor;
			_BackSpecularColor = backSpecularColor;
			_Shininess = shininess;
			_Emission = emission;
		}

		public Rgba DiffuseColor
		{
			get { return _DiffuseColor; }
			set { _DiffuseColor = value; }
		}

		public Rgba BackDiffuseColor
		{
			get { return _BackDiffuseColor; }
		}

		public override string ToString()
		{
			return StringTable.RenderablePropertiesFormat(_DiffuseColor, _SpecularColor, _BackDiffuseColor, _BackSpecularColor, _Shininess, _Emission);
		}
	}
}
