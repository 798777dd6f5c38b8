/*
 * Drives the help page. On wake, IAP builds switch the tab handler to index 2 and hide the mail
 * button if one is set. On start, the about label is filled from a template by replacing its ##1
 * marker with a publisher name or the bundle version. The back button and the back check polled
 * each frame both hide this panel and show the main menu. The mail button opens the support link
 * and logs it to Flurry.
 */
using UnityEngine;

[System.Serializable]
public class HelpHandler : MonoBehaviour {
	public UIPanel helpPanel;
	public TabHandler tabHandler;

	public MainMenuHandler mainMenuHandler;
	
	public Color fadeColor = Color.white;
	
	public UILabel aboutString;
	public UIButton mailButton;

	private string[] VELNENO_AboutString = new string[]{
		"样本软件公司为《Q版反恐精英2》游戏的软件著作权人。样本软件公司授权##1在中国大陆从事本游戏的商业运营。##1同时负责处理本游戏运营的相关客户服务及技术支持。\n\n##1\n客服电话:000-00000000\n客服邮箱:kefu@publisher.example",
		"中文名称：Q版反恐精英2\n游戏类型：射击类\n版本：##1\n公司名称：乙方发行公司\n客服电话：000-00000000\n客服邮箱：kefu@publisher.example\n免责声明：\n    本游戏的版权归乙方发行公司所有，游戏中的文字、图片等诶荣均为游戏版本所有者的个人态度和立场，中国电信对此不承担任何法律责任。"
		};

	int Index_CM_MM=0;
	int Index_CT=1;
	int Index_CU_UNION=2;

	private string[] VELNENO_Publisher = new string[]{
		"甲方发行公司", "乙方发行公司", "丙方发行公司"
	};

	//--------------Method-----------------
	public virtual void Awake() {
		if(ConstInstance.useVELNENO_IAP) {
			tabHandler.setTabIndex(2, false);
			if(mailButton!=null)
				mailButton.gameObject.SetActive(false);
		}
	}
	
	public virtual void Start() {
		if(ConstInstance.useVELNENO_IAP && aboutString!=null) {
			aboutString.pivot=UIWidget.Pivot.Top;
			// CM or MM builds use the first template with publisher 0, CT builds use the second
			// template with the bundle version, and any other IAP build uses the first template
			// with publisher 2.
			if(ConstInstance.useVELNENO_CMIAP || ConstInstance.useVELNENO_MMIAP)
				aboutString.text=VELNENO_AboutString[0].Replace("##1", VELNENO_Publisher[Index_CM_MM]);
			else if(ConstInstance.useVELNENO_CTIAP)
				aboutString.text=VELNENO_AboutString[1].Replace("##1", ConstInstance.bundleVersion);
			else
				aboutString.text=VELNENO_AboutString[0].Replace("##1", VELNENO_Publisher[Index_CU_UNION]);
			aboutString.pivot=UIWidget.Pivot.TopLeft;
		}
	}
	
	public virtual void Update() {
		if(Paladin.Util.Utility.onBack_check()) {
			OnButtonBack2();
		}
	}
	
	public virtual void showPage(bool isShow) {
		NGUITools.SetActive(helpPanel.gameObject, isShow);
	}
	
	public virtual void OnButtonBack(GameObject gameObject) {
		ConstInstance.PlaySound((int)SoundIdx.Back);
		if(UnityEngine.Debug.isDebugBuild)
			Debug.Log("HelpHandler OnButtonBack()");
		
		OnButtonBack2();
	}

	/// <summary>
	/// Shared by the back button and the per-frame back check, so the back key path plays no sound.
	/// </summary>
	public virtual void OnButtonBack2() {
		showPage(false);
		
		mainMenuHandler.showPage(true);
	}
	
	public virtual void OnButtonMail(GameObject gameObject) {
		ConstInstance.PlaySound((int)SoundIdx.Button);
		if(UnityEngine.Debug.isDebugBuild)
			Debug.Log("HelpHandler OnButtonMail()");
		Application.OpenURL(ConstInstance.webURL[(int)web.kefu]);
		FlurryUtil.FlurryWebLink(ConstInstance.webURL[(int)web.kefu]);
	}
}
