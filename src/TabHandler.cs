using UnityEngine;

/// <summary>
/// A tab strip: the tab buttons send OnClick(tab) here; the focused tab's frame takes its colour from
/// TabFrameInColor and its label from TabLabelFocusColor, the others the out and normal colours. Each
/// click is handed on as functionName(tab) to eventReceiver (this object when none), also while the
/// strip is locked, so the receiver can refuse it (isLock) while a page is loading.
/// </summary>
[System.Serializable]
public class TabHandler : MonoBehaviour
{
	public GameObject[] Tabs = new GameObject[0];
	public Color[] TabFrameInColor = new Color[0];
	public Color TabFrameOutColor = Color.gray;
	public Color[] TabLabelFocusColor = new Color[0];
	public Color TabLabelNormalColor = Color.white;
	public GameObject eventReceiver;
	public string functionName = "OnClickTab";

	int tabIndex;
	bool locked;

	public virtual void Start()
	{
		setTabIndex(tabIndex, false);
	}

	public virtual int getTabIndex()
	{
		return tabIndex;
	}

	public virtual void setLock(bool isLock)
	{
		locked = isLock;
	}

	public virtual bool isLock()
	{
		return locked;
	}

	/// <summary>
	/// Focuses a tab; with notify the receiver is told as if the tab were clicked.
	/// </summary>
	public virtual void setTabIndex(int index, bool notify)
	{
		tabIndex = index;
		for (int i = 0; i < Tabs.Length; i++)
		{
			UISprite frame = Tabs[i].GetComponentInChildren<UISprite>();
			UILabel label = Tabs[i].GetComponentInChildren<UILabel>();
			if (frame != null)
				frame.color = i != index ? TabFrameOutColor : i < TabFrameInColor.Length ? TabFrameInColor[i] : Color.white;
			if (label != null)
				label.color = i != index ? TabLabelNormalColor : i < TabLabelFocusColor.Length ? TabLabelFocusColor[i] : Color.white;
		}
		if (notify && index < Tabs.Length)
			(eventReceiver != null ? eventReceiver : gameObject).SendMessage(functionName, Tabs[index], SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// A click on one of the tabs; a locked strip keeps its tab and only hands the click on.
	/// </summary>
	public virtual void OnClick(GameObject tab)
	{
		int index = System.Array.IndexOf(Tabs, tab);
		if (index != -1)
			setTabIndex(locked ? tabIndex : index, true);
	}
}
