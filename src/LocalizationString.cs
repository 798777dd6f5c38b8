/// <summary>
/// Sets the label's text to the localized string for strIndex on Awake, or whenever setString runs.
/// </summary>
[System.Serializable]
public class LocalizationString : UnityEngine.MonoBehaviour
{
	public CommonStringID strIndex;

	public UILabel label;

	public virtual void Awake()
	{
		setString();
	}

	public virtual void setString()
	{
		label.text = LevelData.getString((int)strIndex);
	}

	public virtual void Main()
	{
	}
}
