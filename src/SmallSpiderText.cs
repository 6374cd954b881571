using UnityEngine;

public class SmallSpiderText : InteractionTextBase
{
    public SmallSpiderText() : base()
    {
    }

    public override void Awake()
    {
        base.Awake();
    }

    public override void UpdateText()
    {
        // Only a phobia rating of exactly 1 gives the kill lines. Every other value, including
        // out-of-range ones, gives the flee lines. Interaction and mood are not checked.
        if (GH.StatRef.GetPhobiaRating() == 1)
        {
            SetAbleText();
        }
        else
        {
            SetUnableText();
        }
    }

    public void SetAbleText()
    {
        float rand = Random.Range(0.0f, 1.0f);

        if (rand < 0.25f)
            currentText = "Kill it!";
        else if (rand < 0.5f)
            currentText = "Kill Spider";
        else if (rand < 0.75f)
            currentText = "Squash";
        else
            currentText = "Crush it";
    }

    public void SetUnableText()
    {
        float rand = Random.Range(0.0f, 1.0f);

        if (rand < 0.25f)
            currentText = "I can't..!";
        else if (rand < 0.5f)
            currentText = "Run!";
        else if (rand < 0.75f)
            currentText = "Flee";
        else
            currentText = "Can't look";
    }
}
