/*
 * Component that switches the current language to _Language when clicked, but only if
 * LocalizationManager reports having that language.
 */
using UnityEngine;


namespace I2.Loc
{
	[AddComponentMenu("I2/Localization/SetLanguage")]
	public class SetLanguage : MonoBehaviour
	{
		public string _Language;

		
		void OnClick()
		{
			ApplyLanguage();
		}
		
		public void ApplyLanguage()
		{
			if (LocalizationManager.HasLanguage(_Language, true, true))
				LocalizationManager.CurrentLanguage = _Language;
		}
	}
}
