/*
 * Shared localization types: translation flags, a translation request record, spreadsheet update
 * modes, and the kinds of asset a term can hold.
 */
namespace I2.Loc
{
	public enum TranslationFlag : byte
	{
		AutoTranslated_Normal = 1,
		AutoTranslated_Touch = 2,
		/// <summary>
		/// 255 sets every bit of the byte, so it includes both Normal (1) and Touch (2).
		/// </summary>
		AutoTranslated_All = 255
	}

	public struct TranslationRequest
	{
		public string Term;
		public string Text;
		public string LanguageCode;
		public string[] TargetLanguagesCode;
		public string[] Results;
	}

	public enum eSpreadsheetUpdateMode
	{
		None,
		Replace,
		Merge,
		AddNewTerms
	}

	public enum eTermType
	{
		Text,
		Font,
		Texture,
		AudioClip,
		GameObject,
		Sprite,
		Material,
		UIAtlas,
		UIFont,
		Object
	}
}
