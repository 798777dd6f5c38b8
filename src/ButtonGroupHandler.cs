/*
 * Highlights one tab in a group of GameObjects: initTab caches each tab's UISprite, and OnClick
 * tints the matching tab with OnFocusColor, tints the others with OnNormalColor and records its
 * index. Start, createTab and setTabIndex all end in OnClick, so tabIndex and the tints stay in
 * step.
 */
using UnityEngine;
using System;

[Serializable]
public class ButtonGroupHandler : MonoBehaviour
{
    #region Global Variables
    public GameObject[] Tabs;
    public Color OnFocusColor = Color.white;
    public Color OnNormalColor = Color.gray;
    #endregion
    #region Private Variables
    UISprite[] TabSprite;
    /// <summary>
    /// Index of the focused tab. It starts at 0, so the first initTab focuses Tabs[0].
    /// </summary>
    int tabIndex;
    #endregion

    #region Function
    public virtual void Start()
    {
        this.initTab();
    }

    public virtual void createTab(int count, GameObject[] tabObjects)
    {
        Tabs = new GameObject[tabObjects.Length];
        for (int i = 0; i < Tabs.Length; i++)
        {
            Tabs[i] = tabObjects[i];
        }
        initTab();
    }

    /// <summary>
    /// 初始化 tab 設定
    /// </summary>
    public virtual void initTab()
    {
        // An empty group returns here, before Tabs[tabIndex] is read.
        if (Tabs.Length == 0)
        {
            return;
        }
        TabSprite = new UISprite[Tabs.Length];
        for (int i = 0; i < Tabs.Length; i++)
        {
            // A tab with no UISprite leaves a null entry, which setTabDepth skips.
            TabSprite[i] = Tabs[i].GetComponentInChildren(typeof(UISprite)) as UISprite;
        }
        this.OnClick(Tabs[tabIndex]);
    }

    public virtual int getTabIndex()
    {
        return tabIndex;
    }

    public virtual void setTabIndex(int index)
    {
        tabIndex = index;
        this.OnClick(Tabs[tabIndex]);
    }

    public virtual void OnClick(GameObject gameObject)
    {
        for (int i = 0; i < Tabs.Length; i++)
        {
            // With three tabs, clicking Tabs[1] tints it with OnFocusColor and tabs 0 and 2 with
            // OnNormalColor. An object not in Tabs unfocuses every tab and keeps tabIndex.
            if (gameObject == Tabs[i])
            {
                this.getFocus(i);
                tabIndex = i;
            }
            else
            {
                this.lostFocus(i);
            }
        }
    }

    public virtual void getFocus(int index)
    {
        this.setTabDepth(index, OnFocusColor);
    }

    public virtual void lostFocus(int index)
    {        
        this.setTabDepth(index, OnNormalColor);
    }

    public virtual void setTabDepth(int index, Color color)
    {
        if (TabSprite != null && TabSprite[index])
        {
            TabSprite[index].color = color;
        }
    }
    #endregion
}
