using System;
using UnityEngine;
using UnityScript.Lang;
using Array = System.Array;

[Serializable]
public class ViewGroupHandler : MonoBehaviour
{
    public GameObject[] viewGroups;

    public GameObject[] viewGroupsVELNENO;

    public TabHandler tabHandler;

    private bool isCanPlaySound;

    private bool showVELNENO;

    public ViewGroupHandler()
    {
    }

    /// <summary>
    /// The VELNENO view groups are used only when the flag is on and the array is assigned and
    /// non-empty; otherwise every tab toggles just viewGroups.
    /// </summary>
    public virtual void Awake()
    {
        bool useVELNENOGroups = ConstInstance.useVELNENO_IAP;
        if (useVELNENOGroups)
            useVELNENOGroups = !object.ReferenceEquals(this.viewGroupsVELNENO, null);
        if (useVELNENOGroups)
            useVELNENOGroups = Extensions.get_length((Array)this.viewGroupsVELNENO) > 0;
        this.showVELNENO = useVELNENOGroups;
    }

    public virtual void Start()
    {
        // Shows the current tab at startup; sound is enabled only afterwards, so the initial
        // selection plays no click.
        this.OnClickTab(this.viewGroups[this.tabHandler.getTabIndex()]);
        this.isCanPlaySound = true;
    }

    public virtual void OnClickTab(GameObject gameObject)
    {
        // A locked tab handler plays the error sound and leaves every view group as it is.
        if (this.tabHandler.isLock())
            ConstInstance.PlaySound((int)SoundIdx.Error);
        else
        {
            if (this.isCanPlaySound)
                ConstInstance.PlaySound((int)SoundIdx.Button);
            // Exactly the group at the handler's tab index is activated, every other one is
            // deactivated; the clicked object is not consulted.
            for (int index = 0; index < Extensions.get_length((Array)this.viewGroups); ++index)
            {
                if (this.tabHandler.getTabIndex() == index)
                    this.getFocus(index);
                else
                    this.lostFocus(index);
            }
        }
    }

    public virtual void getFocus(int index)
    {
        this.setTabDepth(index, true);
    }

    public virtual void lostFocus(int index)
    {
        this.setTabDepth(index, false);
    }

    /// <summary>
    /// In VELNENO mode a tab shows its VELNENO group when the flag is set, or its plain group otherwise,
    /// never both; a null VELNENO entry is skipped.
    /// </summary>
    public virtual void setTabDepth(int index, bool active)
    {
        if (this.showVELNENO)
        {
            bool showPlain = !ConstInstance.useVELNENO_IAP;
            if (showPlain)
                showPlain = active;
            this.viewGroups[index].SetActive(showPlain);
            if (this.viewGroupsVELNENO[index] != null)
            {
                bool showVELNENOGroup = ConstInstance.useVELNENO_IAP;
                if (showVELNENOGroup)
                    showVELNENOGroup = active;
                this.viewGroupsVELNENO[index].SetActive(showVELNENOGroup);
            }
        }
        else
            this.viewGroups[index].SetActive(active);
    }

    public virtual void Main()
    {
    }
}
