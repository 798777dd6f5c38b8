/*
 * Spells each random "+N" as a row of single-character labels that pop, spin and rise one
 * character after another, in a burst that repeats forever. createScore builds the row, placing
 * each character scoreWidth to the right of the previous one. ScoreAnimation picks one color and
 * one random sideways and upward offset per number and gives every character the same tweens. Each
 * character is delayed by i*intervalTimeS for its number plus j*intervalTimeL for its position, so
 * numbers are spaced out in time coarsely and their characters finely.
 */
using UnityEngine;
using System;

[System.Serializable]
public class TestScoreAnimation2 : MonoBehaviour
{
    public UIPanel panel;
    public GameObject scorePrefab;

    public int scoreCount = 20;

    public float animationTime = 2.0f;

    /// <summary>
    /// Delay between characters of one number; intervalTimeS below is the delay between numbers.
    /// </summary>
    public float intervalTimeL = 0.05f;
    public float intervalTimeS = 0.2f;

    public float fadeoutTime = 0.5f;

    public Vector3 scorePoint = new Vector3(0f, 100f, 0f);
    public Vector3 scoreScale = new Vector3(0.6f, 0.6f, 0.6f);

    public int scoreDepth = 10;
    public int scoreXOffset = 100;
    public Vector2 scoreYOffset = new Vector2(50f,200f);

    public LeanTweenType jumpEase = LeanTweenType.easeOutExpo;
    public LeanTweenType scaleEase = LeanTweenType.easeOutExpo;

    public float scoreWidth = 18f;

    public LeanTweenType scoreEase = LeanTweenType.easeOutQuad;

    public bool useCurve = false;
    public AnimationCurve scoreCurve;

    int baseDepth;

    public virtual void Start()
    {
        LeanTween.delayedCall(gameObject, 0.2f, ScoreAnimation);
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// Returns one label object per character of value, in order; an empty string gives an empty
    /// array. For "+4321" at pos.x = 0 with scoreWidth 18, the characters sit at x = 0, 18, 36, 54,
    /// 72.
    /// </summary>
    public virtual GameObject[] createScore(string name, Vector3 pos,string value)
    {
        GameObject[] unitList = new GameObject[value.Length];
        for (int i = 0; i < value.Length; i++)
        {
            GameObject score = NGUITools.AddChild(panel.gameObject, scorePrefab);
            score.name = name + i;
            score.transform.localPosition = pos;
            UILabel label = (UILabel)score.GetComponent("UILabel");
            label.text = value.Substring(i, 1);
            if (i != 0)
            {
                // Positions each character from the previous one, which is why unitList is filled
                // as the loop goes.
                float x = unitList[i - 1].transform.localPosition.x + scoreWidth;
                Vector3 position = score.transform.localPosition;
                position.x = x;
                score.transform.localPosition = position;
            }
            unitList[i] = score;
        }
        return unitList;
    }

    public virtual void ScoreAnimation()
    {
        // Period with defaults: 20*0.2 + 2*4 = 12 s. The last character of the last number starts
        // about 3.8 + 4*0.05 = 4.0 s in and finishes by 6 s, so bursts do not overlap.
        LeanTween.delayedCall(gameObject, scoreCount * intervalTimeS+ animationTime*4, delegate () {
            for (int i = 0; i < scoreCount; i++)
            {
                float phase = LeanTween.tau * 1 / scoreCount * i;
                float r = (Mathf.Sin(phase + LeanTween.tau * 0f / 3f) * 0.5f + 0.5f);
                float g = (Mathf.Sin(phase + LeanTween.tau * 1f / 3f) * 0.5f + 0.5f);
                float b = (Mathf.Sin(phase + LeanTween.tau * 2f / 3f) * 0.5f + 0.5f);

                // Drawn once per number so all of its characters share the same sideways shift and
                // rise height, keeping the row intact.
                int xShift = UnityEngine.Random.Range(-scoreXOffset, scoreXOffset);
                float rise = UnityEngine.Random.Range(scoreYOffset.x,scoreYOffset.y);

                GameObject[] unitList =  createScore("score" + i, scorePoint, "+" + UnityEngine.Random.Range(100, 10000));
                for (int j = 0; j < unitList.Length; j++) {
                    baseDepth = unitList[j].GetComponent<UIWidget>().depth;
                    unitList[j].GetComponent<UIWidget>().depth += scoreDepth;
                    
                    ((UILabel)unitList[j].GetComponent("UILabel")).color = new Color(r, g, b);
                    unitList[j].transform.localScale = new Vector3(0f, 0f, 0f);

                    LeanTween.value(unitList[j], scoreScale, new Vector3(1f, 1f, 1f), animationTime/2).setOnUpdate(delegate (Vector3 val, System.Object go) {
                        (go as GameObject).transform.localScale = val;
                    }, unitList[j]).setOnUpdateParam(unitList[j]).setDelay(i * intervalTimeS+ j * intervalTimeL).setEase(scaleEase);

                    // The target keeps each character's scoreWidth*j spacing after the shared
                    // shift, reached in half the animation time.
                    LeanTween.moveLocalX(unitList[j], scorePoint.x + xShift + scoreWidth * j, animationTime / 2).setDelay(i * intervalTimeS + j * intervalTimeL).
                        setEase(jumpEase);
                    if (useCurve)
                    {
                        LeanTween.moveLocalY(unitList[j], scorePoint.y + rise, animationTime).setDelay(i * intervalTimeS + j * intervalTimeL)
                        .setEase(scoreCurve);
                    } else
                    {
                        LeanTween.moveLocalY(unitList[j], scorePoint.y + rise, animationTime).setDelay(i * intervalTimeS + j * intervalTimeL)
                        .setEase(scoreEase);
                    }

                    LeanTween.value(unitList[j], new Vector3(baseDepth + scoreDepth, 0), new Vector3(baseDepth, 0), animationTime).setOnUpdate(delegate (Vector3 val, System.Object go) {
                        ((UILabel)(go as GameObject).GetComponent("UILabel")).depth = (int)val.x;
                    }, unitList[j]).setOnUpdateParam(unitList[j]).setDelay(i * intervalTimeS+ j * intervalTimeL);

                    
                    // One full turn about the vertical axis in animationTime/2, alongside the grow
                    // and sideways moves.
                    LeanTween.rotateAround(unitList[j], Vector3.up, 360f * -1, animationTime/2).setDelay(i * intervalTimeS + j * intervalTimeL);

                    // The fade begins animationTime - fadeoutTime after the character's own delay,
                    // so it ends as the rise ends. For example, number 2, character 3 fades from
                    // 0.4 + 0.15 + 1.5 = 2.05 s to 2.55 s.
                    LeanTween.value(unitList[j], new Vector3(((UILabel)unitList[j].GetComponent("UILabel")).color.a, 0), new Vector3(0, 0, 0), fadeoutTime)
                        .setOnUpdate(delegate (Vector3 val, System.Object go) {
                            float alpha = val.x;
                            Color newColor = ((UILabel)(go as GameObject).GetComponent("UILabel")).color;
                            newColor.a = alpha;
                            ((UILabel)(go as GameObject).GetComponent("UILabel")).color = newColor;
                        }, unitList[j]).setOnUpdateParam(unitList[j]).setDelay(animationTime - fadeoutTime + i * intervalTimeS + j * intervalTimeL).setDestroyOnComplete(true).setOnComplete((System.Object go) => {
                            Destroy(go as GameObject);
                        }).setOnCompleteParam(unitList[j]);

                }

                
            }
        }).setOnCompleteOnStart(true).setRepeat(-1);
    }

    public virtual void Main()
    {

    }
}
