using UnityEngine;

/// <summary>
/// Simple script showing how simple it is to initialize the Localization system.
///
/// To tie it with the Language selection popup list, you can use this:
/// 
/// EventDelegate.Add(UIPopupList.current.onChange, OnLocalize);
/// 
/// And this to the callback:
/// 
/// void OnLocalize()
/// {
///		if (UIPopupList.current != null)
///			Localization.language = UIPopupList.current.value;
/// }
/// </summary>

[AddComponentMenu("NGUI/Interaction/Language Selection")]
[RequireComponent(typeof(UIPopupList))]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;

	void Start ()
	{
		mList = GetComponent<UIPopupList>();
		// With no known languages, the list keeps its authored items, but the change handler is
		// still registered.
		if (Localization.knownLanguages != null)
		{
			mList.items.Clear();

			for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
			{
				mList.items.Add(Localization.knownLanguages[i]);
			}

			mList.value = Localization.language;
		}
		// This is registered after value is set, so the initial selection never calls OnChange.
		EventDelegate.Add(mList.onChange, OnChange);
	}

	void OnChange ()
	{
		// current is the popup list raising this change.
		Localization.language = UIPopupList.current.value;
	}
}
