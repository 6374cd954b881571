using UnityEngine;

public class WorkText : InteractionTextBase
{
    public WorkText() : base()
    {

    }

    public override void Awake()
    {
        base.Awake();

    }

    public override void UpdateText()
    {
        // Both bounds are exclusive, so a currentTime equal to canWorkEarly or canWorkLate shows
        // the unable lines.
        if (GH.currentTime > GH.WorkHandlerRef.canWorkEarly && GH.currentTime < GH.WorkHandlerRef.canWorkLate)
        {

            // Set text

            SetAbleText();
        }
        else
        {
            // Unable
            SetUnableText();

        }

        // Sad overrides either result. Interaction and the scared state are not checked for this
        // prompt.
        if (GH.PlayerHandlerRef.GetSad())
        {
            currentText = "Please not today";
        }
    }

    public void SetAbleText()
    {
        float rand = Random.Range(0.0f, 1.0f);
        if (rand < 0.25f)
            currentText = "Leave for work";
        else if (rand < 0.5f)
            currentText = "Have to work";
        else if (rand < 0.75f)
            currentText = "Go to work";
        else
            currentText = "Do I have to?";
    }

    public void SetUnableText()
    {
        float rand = Random.Range(0.0f, 1.0f);
        if (rand < 0.25f)
            currentText = "Why leave now?";
        else if (rand < 0.5f)
            currentText = "Not the time";
        else if (rand < 0.75f)
            currentText = "Rather stay home";
        else
            currentText = "No...";
    }
}
