/*
 * Every 10 seconds by default, spawns a burst of colored "+N" labels from a prefab under an NGUI
 * panel and animates each one with LeanTween tweens timed by its index. Start waits briefly before
 * calling ScoreAnimation. ScoreAnimation schedules a repeating delayed call whose body builds all
 * labels at once and delays each one by its index times intervalTime. Each label grows, jumps
 * sideways and up and back down, sinks in draw depth, fades in its last fadeoutTime seconds and is
 * then destroyed, so no label outlives one burst.
 */
using UnityEngine;
using System;

[System.Serializable]
public class TestScoreAnimation : MonoBehaviour
{
    public UIPanel panel;
    public GameObject scorePrefab;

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

    /// <summary>
    /// Scratch value rewritten for every label. Each depth tween reads it right away when it is
    /// built, so sharing it across the loop does not mix labels up.
    /// </summary>
    int baseDepth;

    public virtual void Start()
    {
        LeanTween.delayedCall(gameObject,0.2f, ScoreAnimation);
    }

    public virtual void Update()
    {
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
        // With setOnCompleteOnStart the body runs at once and then again every period, forever,
        // via setRepeat(-1). With defaults the period is 20*0.1 + 2*4 = 10 s, while the last label
        // finishes at 1.9 + 4 = 5.9 s, so bursts never overlap.
        LeanTween.delayedCall(gameObject, scoreCount * intervalTime + animationTime * 4, delegate () {
            for (int i = 0; i < scoreCount; i++)
            {
                GameObject score = createScore("score" + i, scorePoint);
                baseDepth = score.GetComponent<UIWidget>().depth;
                score.GetComponent<UIWidget>().depth += scoreDepth;
                // The phase goes once around the circle over the burst, and the three channels are
                // sines a third of a turn apart, mapped to 0..1. For i = 0: r = 0.5, g ≈ 0.93, b ≈
                // 0.07.
                float ephasa = LeanTween.tau * 1 / scoreCount * i;
                float r = (Mathf.Sin(ephasa + LeanTween.tau * 0f / 3f) * 0.5f + 0.5f);
                float g = (Mathf.Sin(ephasa + LeanTween.tau * 1f / 3f) * 0.5f + 0.5f);
                float b = (Mathf.Sin(ephasa + LeanTween.tau * 2f / 3f) * 0.5f + 0.5f);
                ((UILabel)score.GetComponent("UILabel")).color = new Color(r, g, b);
                ((UILabel)score.GetComponent("UILabel")).text = "+" + UnityEngine.Random.Range(100, 10000);
                // Zero scale hides the label until its delayed grow tween starts, and that tween
                // begins at scoreScale rather than zero.
                score.transform.localScale = new Vector3(0f, 0f, 0f);
                LeanTween.value(score, scoreScale, new Vector3(1f, 1f, 1f), animationTime).setOnUpdate(delegate (Vector3 val, System.Object go) {
                    (go as GameObject).transform.localScale = val;
                }, score).setOnUpdateParam(score).setDelay(i * intervalTime).setEase(scaleEase);
                LeanTween.moveLocalX(score, scorePoint.x + UnityEngine.Random.Range(-scoreXOffset, scoreXOffset), animationTime * 2).setDelay(i * intervalTime).
                    setEase(jumpEase);
                // Ping-pongs once: up by scoreYOffset in animationTime, then back down in another
                // animationTime, matching the 2*animationTime sideways move.
                LeanTween.moveLocalY(score, scorePoint.y + scoreYOffset, animationTime).setDelay(i * intervalTime).
                    setLoopPingPong(1).setEase(jumpEase);

                LeanTween.value(score, new Vector3(baseDepth + scoreDepth, 0), new Vector3(baseDepth, 0), animationTime * 2).setOnUpdate(delegate (Vector3 val, System.Object go) {
                    ((UILabel)(go as GameObject).GetComponent("UILabel")).depth = (int)val.x;
                }, score).setOnUpdateParam(score).setDelay(i * intervalTime);
                
                // The fade starts 2*animationTime - fadeoutTime after the label's delay, so with
                // defaults it runs from 3.5 s to 4 s and ends as the jump lands.
                LeanTween.value(score, new Vector3(((UILabel)score.GetComponent("UILabel")).color.a, 0),new Vector3(0, 0, 0), fadeoutTime).
                    setOnUpdate(delegate (Vector3 val, System.Object go) {
                        float alpha = val.x;
                        Color newColor = ((UILabel)(go as GameObject).GetComponent("UILabel")).color;
                        newColor.a = alpha;
                        ((UILabel)(go as GameObject).GetComponent("UILabel")).color = newColor;
                    }, score).setOnUpdateParam(score).setDelay(animationTime * 2 - fadeoutTime + i * intervalTime).setDestroyOnComplete(true).setOnComplete((System.Object go) => {
                        Destroy(go as GameObject);
                    }).setOnCompleteParam(score);
            }
        }).setOnCompleteOnStart(true).setRepeat(-1);
    }

    public virtual void Main()
    {

    }
}
