/// <summary>
/// Steps a Filled UISprite's fillAmount in discrete increments, either once over a duration counted
/// in real time or in a loop driven by Time.time. uiSprite stays null when it is missing or not
/// Filled, and Update then does nothing.
/// </summary>
[System.Serializable]
public class AnimatedFilledUISprite : UnityEngine.MonoBehaviour
{
	public int animationStep = 8;

	public int animationTotalStep;

	public bool playOnce = true;

	public float framesPerSecond = 2f;

	public float realTime;

	public bool hideOnFinish = true;

	private int index = -1;

	private float animationInterval;

	private float playOnceTime = 0f;

	private UISprite uiSprite;

	private bool isPaused = false;

	public AnimatedFilledUISprite()
	{
		// Field initializers run first, so this copies the default 8; Awake later raises it to at
		// least animationStep.
		animationTotalStep = animationStep;
	}

	public virtual void Awake()
	{
		uiSprite = this.GetComponent(typeof(UISprite)) as UISprite;
		if (uiSprite == null)
		{
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.LogError("AnimatedFilledUISprite can find UISprite!");
			}
		}
		else if (uiSprite.type != UISprite.Type.Filled)
		{
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.LogError("AnimatedFilledUISprite Type must be Type.Filled!");
			}
			uiSprite = null;
		}
		else
		{
			animationInterval = 1f / (float)animationStep;
			if (animationTotalStep < animationStep)
			{
				animationTotalStep = animationStep;
			}
		}
	}

	public virtual void Start()
	{
		if (playOnce)
		{
			animateOnce(framesPerSecond);
		}
		else
		{
			animateLoop(framesPerSecond);
		}
	}

	public virtual void SetPlayOnceTime(float time)
	{
		playOnceTime = time;
		realTime = UnityEngine.Time.realtimeSinceStartup;
	}

	public virtual void animateOnce(float playTime)
	{
		// In play-once mode framesPerSecond holds the total duration in seconds, not a rate.
		framesPerSecond = playTime;
		index = -1;
		playOnceTime = 0f;
		playOnce = true;
		realTime = UnityEngine.Time.realtimeSinceStartup;
		Update();
	}

	public virtual void animateLoop(float playTime)
	{
		framesPerSecond = playTime;
		index = -1;
		playOnce = false;
		Update();
	}

	public virtual void Pause()
	{
		isPaused = true;
	}

	public virtual void Resume()
	{
		// Resetting the timestamp keeps the paused time out of playOnceTime.
		realTime = UnityEngine.Time.realtimeSinceStartup;
		isPaused = false;
	}

	public virtual void Update()
	{
		if ((bool)uiSprite)
		{
			if (isPaused)
			{
				return;
			}
			int step;
			if (playOnce)
			{
				// realTime briefly holds the seconds since the previous update, then goes back to
				// holding the current timestamp.
				realTime = UnityEngine.Time.realtimeSinceStartup - realTime;
				playOnceTime += realTime;
				realTime = UnityEngine.Time.realtimeSinceStartup;
				// Once the elapsed time passes the duration, the sprite keeps its last fill unless
				// hideOnFinish deactivates the object.
				if (playOnceTime > framesPerSecond)
				{
					if (hideOnFinish)
					{
						this.gameObject.SetActive(false);
					}
					return;
				}
				// Example: duration 2, animationTotalStep 8 and 1 second elapsed give step 4, so
				// fillAmount is 5 times 1/8, which is 0.625.
				step = (int)(playOnceTime * (float)animationTotalStep / framesPerSecond);
			}
			else
			{
				step = (int)(UnityEngine.Time.time * framesPerSecond);
			}
			if (step != index)
			{
				index = step;
			}
			else
			{
				return;
			}
			index = index % animationTotalStep;
			float fillAmount = (float)(index + 1) * animationInterval;
			uiSprite.fillAmount = fillAmount;
		}
	}

	public virtual void Main()
	{
	}
}
