using UnityEngine;

	/**
	 * used to denote position of banner or interstitial ad on the screen. Combinatorial flags allow
	 * for multiple selection of AdPosition.
	 */
public enum AVAdPositionConfiguration
	{
		eAdConfigTop = 1 << 0,
		eAdConfigBottom = 1 << 1,
		eAdConfigLeft = 1 << 2,
		eAdConfigRight = 1 << 3,
		eAdConfigCenter = 1 << 4,
		eAdConfigBottomLeft = eAdConfigBottom | eAdConfigLeft,
		eAdConfigBottomRight = eAdConfigBottom | eAdConfigRight,
		eAdConfigBottomCenter = eAdConfigBottom | eAdConfigCenter,
		eAdConfigTopLeft = eAdConfigTop | eAdConfigLeft,
		eAdConfigTopRight = eAdConfigTop | eAdConfigRight,
		eAdConfigTopCenter = eAdConfigTop | eAdConfigCenter

	};
