/*
 * Declares layout storage contracts: a read side returning a layout stream plus its language,
 * title and extra info through out parameters, and a write side adding a current language,
 * storing, and a presence check by key, usage hint and language.
 */
using System.Collections.Generic;
using System.IO;

namespace SOLRALOR.Q7.ReportWinformsBase
{
	public interface ILayoutRepositoryRead
	{
		Stream GetLayoutByKey(string keyValue, string usageHint, out string language, out string title,
			out string extraInfo);

		Dictionary<string, string> GetLayoutTitlesByKeys(string usageHint);
	}

	public interface ILayoutRepository: ILayoutRepositoryRead
	{
		string CurrentLanguage { get; }
		void SetLayoutByKey(string keyValue, string usageHint, string language, string title, string extraInfo, Stream layoutData);
		bool IsLayoutPresent(string keyValue, string usageHint, string language);
	}
}
