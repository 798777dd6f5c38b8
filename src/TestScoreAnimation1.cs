/*
 * Runs the same staggered burst of colored "+N" labels, but after jumping, each label flies into
 * the scoreUI label and its value is added to a running total shown there. UpdateScore is the only
 * writer of totalScore and also tweens the displayed number. When a burst label finishes fading,
 * it parses its own text and passes the value to UpdateScore before being destroyed, so the total
 * grows by each label's value once.
 */
using UnityEngine;
using System;

[System.Serializable]
public class TestScoreAnimation1 : MonoBehaviour
{
    public UIPanel panel;
    public GameObject scorePrefab;

    public UILabel scoreUI;

    public int scoreCount = 20;

    public float animationTime = 2.0f;

    public float intervalTime = 0.1f;

    public float fadeoutTime = 0.5f;

    public Vector3 scorePoint = new Vector3(0f, 100f, 0f);
    public Vector3 scoreScale = new Vector3(0.6f, 0.6f, 0.6f);

    public int scoreDepth = 10;
    public int scoreXOffset = 100;
    public int scoreYOffset = 100;

    public LeanTweenType jumpEase = LeanTweenType.easeOutExpo;
    public LeanTweenType scaleEase = LeanTweenType.easeOutExpo;

    public LeanTweenType scoreEase = LeanTweenType.easeOutQuad;

    public bool useCurve = false;
    public AnimationCurve scoreCurve;

    /// <summary>
    /// Starting total. Start displays it by passing 0 to UpdateScore.
    /// </summary>
    int totalScore = 9999;

    int baseDepth;

    public virtual void Start()
    {
        scoreUI.gameObject.SetActive(true);
        UpdateScore(0);

        LeanTween.delayedCall(gameObject, 0.2f, ScoreAnimation);
    }

    public virtual void Update()
    {
    }

    public virtual void UpdateScore(int value)
    {
        // Counts the shown number up from the old total to the new one over fadeoutTime, rounding
        // each step. totalScore is raised right away rather than when the tween ends, so a call
        // made while an earlier count is still running starts from the new total. Both tweens then
        // write the label until the earlier one ends.
        LeanTween.value(scoreUI.gameObject, new Vector3(totalScore, 0, 0), new Vector3(totalScore + value, 0, 0), fadeoutTime).setOnUpdate(delegate (Vector3 val, System.Object go) {
            ((UILabel)(go as GameObject).GetComponent ("UILabel")).text = string.Empty + Mathf.RoundToInt(val.x);
        }, scoreUI.gameObject).setOnUpdateParam(scoreUI.gameObject);
        totalScore += value;
    }

    public virtual GameObject createScore(string name, Vector3 pos)
    {
        GameObject score = NGUITools.AddChild(panel.gameObject, scorePrefab);
        score.name = name;
        score.transform.localPosition = pos;
        UISprite sprite = (UISprite)score.GetComponent("UISprite");


        return score;
    }

    public virtual void ScoreAnimation()
    {
        // Repeats forever and runs once immediately on start. With defaults a burst lasts 1.9 + 2
        // + 0.5 = 4.4 s inside a 10 s period.
        LeanTween.delayedCall(gameObject, scoreCount * intervalTime + animationTime * 4, delegate () {
            for (int i = 0; i < scoreCount; i++)
            {
                GameObject score = createScore("score" + i, scorePoint);
                baseDepth = score.GetComponent<UIWidget>().depth;
                score.GetComponent<UIWidget>().depth += scoreDepth;
                float phase = LeanTween.tau * 1 / scoreCount * i;
                float r = (Mathf.Sin(phase + LeanTween.tau * 0f / 3f) * 0.5f + 0.5f);
                float g = (Mathf.Sin(phase + LeanTween.tau * 1f / 3f) * 0.5f + 0.5f);
                float b = (Mathf.Sin(phase + LeanTween.tau * 2f / 3f) * 0.5f + 0.5f);
                ((UILabel)score.GetComponent("UILabel")).color = new Color(r, g, b);
                ((UILabel)score.GetComponent("UILabel")).text = "+" + UnityEngine.Random.Range(100, 10000);
                score.transform.localScale = new Vector3(0f, 0f, 0f);

                LeanTween.value(score, scoreScale, new Vector3(1f, 1f, 1f), animationTime).setOnUpdate(delegate (Vector3 val, System.Object go) {
                    (go as GameObject).transform.localScale = val;
                }, score).setOnUpdateParam(score).setDelay(i * intervalTime).setEase(scaleEase);

                // Depth sinks from baseDepth+scoreDepth back to baseDepth over the jump. The start
                // and end values are computed at once from the shared field's current value.
                LeanTween.value(score, new Vector3(baseDepth + scoreDepth, 0), new Vector3(baseDepth, 0), animationTime).setOnUpdate(delegate (Vector3 val, System.Object go) {
                    ((UILabel)(go as GameObject).GetComponent("UILabel")).depth = (int)val.x;
                }, score).setOnUpdateParam(score).setDelay(i * intervalTime);

                LeanTween.moveLocalX(score, scorePoint.x + UnityEngine.Random.Range(-scoreXOffset, scoreXOffset), animationTime).setDelay(i * intervalTime).
                    setEase(jumpEase);
                LeanTween.moveLocalY(score, scorePoint.y + scoreYOffset, animationTime).setDelay(i * intervalTime)
                    .setEase(jumpEase);


              

                // Second phase, starting when the jump ends at animationTime plus the label's
                // delay: the label glides over fadeoutTime to the total label. Its X jitter is
                // halved by integer division, e.g. 75/2 = 37.
                LeanTween.moveLocalX(score, scoreUI.transform.localPosition.x + UnityEngine.Random.Range(-scoreXOffset, scoreXOffset) / 2, fadeoutTime).setDelay(animationTime + i * intervalTime)
                    .setEase(scoreEase);
                // Only the Y leg can follow scoreCurve instead of the scoreEase type.
                if (useCurve)
                {
                    LeanTween.moveLocalY(score, scoreUI.transform.localPosition.y, fadeoutTime).setDelay(animationTime + i * intervalTime)
                    .setEase(scoreCurve);
                } else
                {
                    LeanTween.moveLocalY(score, scoreUI.transform.localPosition.y, fadeoutTime).setDelay(animationTime + i * intervalTime)
                    .setEase(scoreEase);
                }
                // Fades during the same fadeoutTime window as the flight, so the label vanishes as
                // it reaches the total.
                LeanTween.value(score, new Vector3(((UILabel)score.GetComponent("UILabel")).color.a, 0), new Vector3(0, 0, 0), fadeoutTime)
                    .setOnUpdate(delegate (Vector3 val, System.Object go) {
                        float alpha = val.x;
                        Color newColor = ((UILabel)(go as GameObject).GetComponent("UILabel")).color;
                        newColor.a = alpha;
                        ((UILabel)(go as GameObject).GetComponent("UILabel")).color = newColor;
                    }, score).setOnUpdateParam(score).setDelay(animationTime + i * intervalTime).setDestroyOnComplete(true).setOnComplete((System.Object go) => {
                        // int.Parse accepts the leading plus sign, so "+4321" adds 4321.
                        UpdateScore(int.Parse(((UILabel)(go as GameObject).GetComponent("UILabel")).text));
                        Destroy(go as GameObject);
                    }).setOnCompleteParam(score);


            }
        }).setOnCompleteOnStart(true).setRepeat(-1);
    }

    public virtual void Main()
    {

    }
}
