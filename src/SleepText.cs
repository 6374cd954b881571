using UnityEngine;

public class SleepText : InteractionTextBase
{


    public SleepText() : base()
    {
    }

    public override void Awake()
    {
        base.Awake();
    }


    /// <summary>
    /// This prompt never checks GetCanInteract. Only the scared state, the sad state and the time
    /// window decide the text.
    /// </summary>
    public override void UpdateText()
    {
        // Cannot sleep if you've been scared
        if (!GH.PlayerHandlerRef.GetScared())
        {
            if (!GH.PlayerHandlerRef.GetSad())
            {
                // The allowed window wraps around: above 43200 or below 21600 allows sleep.
                // Anything from 21600 to 43200, both bounds included, shows the unable lines.
                if (GH.currentTime > 43200 || GH.currentTime < 21600)
                {
                    SetAbleText();
                }
                else
                {
                    SetUnableText();
                }
            }
            else
            {
                currentText = "Might as well";
            }
        }
        else
        {
            currentText = "Too dark";
        }
    }

    public void SetAbleText()
    {
        float rand = Random.Range(0.0f, 1.0f);

        // Ratings other than 1 to 4 leave the text unchanged from the last update.
        int DepressionRating = GH.StatRef.GetDepressionRating();

        if (DepressionRating == 1)
        {
            // Day 1
            if (rand < 0.25f)
                currentText = "Bed";
            else if (rand < 0.5f)
                currentText = "Sleep";
            else if (rand < 0.75f)
                currentText = "Tired";
            else
                currentText = "Go to bed";
        }
        else if (DepressionRating == 2)
        {
            // Day 2
            if (rand < 0.25f)
                currentText = "So tired";
            else if (rand < 0.5f)
                currentText = "Lay down";
            else if (rand < 0.75f)
                currentText = "Need rest";
            else
                currentText = "Yes please";
        }
        else if (DepressionRating == 3)
        {
            // Day 3
            if (rand < 0.25f)
                currentText = ". . .";
            else if (rand < 0.5f)
                currentText = "Close eyes";
            else if (rand < 0.75f)
                currentText = "Try to relax";
            else
                currentText = "Breathe slowly";
        }
        else if (DepressionRating == 4)
        {
            // Day 4
            if (rand < 0.25f)
                currentText = "Do nothing";
            else if (rand < 0.5f)
                currentText = "Let go of today";
            else if (rand < 0.75f)
                currentText = "Nothing matters";
            else
                currentText = "Nightmares";
        }
    }

    public void SetUnableText()
    {
        float rand = Random.Range(0.0f, 1.0f);

        if (rand < 0.25f)
            currentText = "I'm not tired";
        else if (rand < 0.5f)
            currentText = "Not yet";
        else if (rand < 0.75f)
            currentText = "Nope";
        else
            currentText = "Rather stay up";
    }
}
