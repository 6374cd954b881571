using UnityEngine;

public class ComputerText : InteractionTextBase
{
    public ComputerText() : base()
    {
    }

    public override void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// Order matters here. The sad and scared checks run after this branch and overwrite its
    /// result, so scared wins over sad, and both win over "Not Now".
    /// </summary>
    public override void UpdateText()
    {
        if (playerInputRef.GetCanInteract() && !GH.PlayerHandlerRef.GetScared())
        {
            // Every time of day other than MORNING uses the evening lines.
            if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.MORNING)
            {
                SetMorningText();
            }
            else
            {
                SetEveningText();
            }
        }
        else
        {
            currentText = "Not Now";
        }
        // Sad replaces the text even when interaction is not allowed.
        if (GH.PlayerHandlerRef.GetSad())
        {
            currentText = "Don't feel like it";
        }
        if (GH.PlayerHandlerRef.GetScared())
        {
            currentText = "Terrified";
        }
    }

    public void SetMorningText()
    {
        float rand = Random.Range(0.0f, 1.0f);

        // ComputerMorning
        if (rand < 0.25f)
            currentText = "Browse the web";
        else if (rand < 0.5f)
            currentText = "Read news";
        else if (rand < 0.75f)
            currentText = "Waste time";
        else
            currentText = "Why not?";
    }

    public void SetEveningText()
    {
        float rand = Random.Range(0.0f, 1.0f);
        // Lines depend on loneliness. A rating outside 1 to 4 leaves currentText unchanged from
        // the last update.
        int LonelinessRating = GH.StatRef.GetLonelinessRating();

        // ComputerEvening
        if (LonelinessRating == 1)
        {
            if (rand < 0.25f)
                currentText = "Play games";
            else if (rand < 0.5f)
                currentText = "Watch videos";
            else if (rand < 0.75f)
                currentText = "Do whatever";
            else
                currentText = "Use computer";
        }
        else if (LonelinessRating == 2)
        {
            if (rand < 0.25f)
                currentText = "Social media";
            else if (rand < 0.5f)
                currentText = "Watch videos";
            else if (rand < 0.75f)
                currentText = "Chat";
            else
                currentText = "Read articles";
        }
        else if (LonelinessRating == 3)
        {
            if (rand < 0.25f)
                currentText = "Sit down";
            else if (rand < 0.5f)
                currentText = "Reach out";
            else if (rand < 0.75f)
                currentText = "Is this fun?";
            else
                currentText = "Play something";
        }
        else if (LonelinessRating == 4)
        {
            if (rand < 0.25f)
                currentText = "Dream";
            else if (rand < 0.5f)
                currentText = "Don't care";
            else if (rand < 0.75f)
                currentText = "Waste life";
            else
                currentText = "Stare at screen";
        }
    }
}
