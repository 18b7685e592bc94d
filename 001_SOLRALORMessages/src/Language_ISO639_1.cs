/*
 * Tags enum fields with one or more two-letter language codes through a custom attribute, and
 * declares a language enum whose fields (all but None) carry it. Name yields the first listed
 * code, and the document's code-to-language lookup keys each field by that first code only, so
 * extra codes on a field are not used there.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLRALOR.Messages
{
	[AttributeUsage(AttributeTargets.Field)]
	public class LanguageName_ISO639_1Attribute : Attribute
	{
		/// <summary>
		/// Holds the array passed to the constructor, which guarantees at least one element, so
		/// First() in Name cannot fail.
		/// </summary>
		private IEnumerable<string> names;

		public string Name { get { return names.First(); } }

		public IEnumerable<string> Names { get { return names; } }

		public LanguageName_ISO639_1Attribute(params string[] names)
		{
			// Calling with no arguments yields an empty params array, which is rejected here.
			if (names.Length < 1)
			{
				throw new ArgumentException("Must specify at least one name");
			}
			this.names = names;
		}
	}

	public enum Language_ISO639_1
	{
		/// <summary>
		/// Has no attribute, so attribute-driven lookups skip it and add it separately.
		/// </summary>
		None,
		[LanguageName_ISO639_1("af")] af,
		[LanguageName_ISO639_1("sq")] sq,
		[LanguageName_ISO639_1("ar")] ar,
		[LanguageName_ISO639_1("eu")] eu,
		[LanguageName_ISO639_1("bg")] bg,
		[LanguageName_ISO639_1("be")] be,
		[LanguageName_ISO639_1("ca")] ca,
		[LanguageName_ISO639_1("zh")] zh,
		[LanguageName_ISO639_1("hr")] hr,
		[LanguageName_ISO639_1("cs")] cs,
		[LanguageName_ISO639_1("da")] da,
		[LanguageName_ISO639_1("nl")] nl,
		[LanguageName_ISO639_1("en")] en,
		[LanguageName_ISO639_1("et")] et,
		[LanguageName_ISO639_1("fo")] fo,
		[LanguageName_ISO639_1("fa")] fa,
		[LanguageName_ISO639_1("fi")] fi,
		[LanguageName_ISO639_1("fr")] fr,
		[LanguageName_ISO639_1("gd")] gd,
		[LanguageName_ISO639_1("de")] de,
		[LanguageName_ISO639_1("el")] el,
		[LanguageName_ISO639_1("he")] he,
		[LanguageName_ISO639_1("hi")] hi,
		[LanguageName_ISO639_1("hu")] hu,
		/// <summary>
		/// The @ escapes the C# keyword; the field's name is still "is" for reflection and
		/// Enum.Parse.
		/// </summary>
		[LanguageName_ISO639_1("is")] @is,
		[LanguageName_ISO639_1("id")] id,
		[LanguageName_ISO639_1("it")] it,
		[LanguageName_ISO639_1("ja")] ja,
		[LanguageName_ISO639_1("ko")] ko,
		[LanguageName_ISO639_1("lv")] lv,
		[LanguageName_ISO639_1("lt")] lt,
		[LanguageName_ISO639_1("mk")] mk,
		[LanguageName_ISO639_1("ms")] ms,
		[LanguageName_ISO639_1("mt")] mt,
		/// <summary>
		/// Only "nb" is read through Name, so the lookup maps "nb" to no, not "nn" or "no".
		/// </summary>
		[LanguageName_ISO639_1("nb", "nn", "no")] no,
		[LanguageName_ISO639_1("pl")] pl,
		[LanguageName_ISO639_1("pt")] pt,
		[LanguageName_ISO639_1("rm")] rm,
		[LanguageName_ISO639_1("ro")] ro,
		[LanguageName_ISO639_1("ru")] ru,
		[LanguageName_ISO639_1("sz")] sz,
		[LanguageName_ISO639_1("sr")] sr,
		[LanguageName_ISO639_1("sk")] sk,
		[LanguageName_ISO639_1("sl")] sl,
		[LanguageName_ISO639_1("sb")] sb,
		[LanguageName_ISO639_1("es")] es,
		[LanguageName_ISO639_1("sx")] sx,
		[LanguageName_ISO639_1("sv")] sv,
		[LanguageName_ISO639_1("th")] th,
		[LanguageName_ISO639_1("ts")] ts,
		[LanguageName_ISO639_1("tn")] tn,
		[LanguageName_ISO639_1("tr")] tr,
		[LanguageName_ISO639_1("uk")] uk,
		[LanguageName_ISO639_1("ur")] ur,
		[LanguageName_ISO639_1("ve")] ve,
		[LanguageName_ISO639_1("vi")] vi,
		[LanguageName_ISO639_1("xh")] xh,
		[LanguageName_ISO639_1("zu")] zu,
		/// <summary>
		/// The field name differs from its code, so the lookup maps "ji" to yi.
		/// </summary>
		[LanguageName_ISO639_1("ji")] yi
	}
}
