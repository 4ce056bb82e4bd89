using System;

namespace Transients
{
	/// <summary>
	/// One Cool Links entry. The list box shows ToString, so the title is what the user sees.
	/// </summary>
	public class WebLabel
	{
		public string Text;
		public string Url;

		public override string ToString()
		{
			return Text;
		}
	}
}
