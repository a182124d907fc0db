/*
 * Chapter 11 shows the captured Ivan in front of King Dolmat. The king speaks through balloon
 * animations and Ivan answers with the caught-talk animations. The scene ends with the
 * next-chapter button at 57.
 */
using System.Collections.Generic;

public class Scenario11 : AbstractScenario
{
    public Scenario11()
    {
        scenatioType = Type.Chapter;
        decorationsName = "Decorations09";
        decorationMusic = "baby_song";
        keepPreviousMusic = true;
        delayBeforeStart = 0f;
        // Slave_asian is animated below but has no start position here.
        actorsStartPositions = new SortedDictionary<string, ActorsController.ActorPosition>() {
            {IVAN, new ActorsController.ActorPosition(-4.46f, -0.55f, "Middle")},
            {KING_DOLMAT, new ActorsController.ActorPosition(0.39f, 0.4f, "Middle")}
        };

        // The list mixes the two actors out of time order: Ivan's talk at 13.5 is listed after the
        // king's idle at 14.5. The king's horse balloon at 38 runs until he idles at 51.3.
        eventList = new List<AbstractEvent>()
        {
            new PlayAnimation(IVAN, IVAN_CATHED, 0f),
            new PlayAnimation(KING_DOLMAT, ANIM_IDLE, 0f),
            new PlayAnimation("Slave_asian", ANIM_IDLE, 0f),
            new PlayMusic("Chapter_11_01_intro", 1f),
            new PlayAnimation(KING_DOLMAT, ANIM_FINGER_UP, 5f),
            new PlayAnimation(KING_DOLMAT, "Baloon_question", 7f),
            new PlayAnimation(KING_DOLMAT, "Baloon_kill", 12f),
            new PlayAnimation(KING_DOLMAT, ANIM_IDLE, 14.5f),

            new PlayAnimation(IVAN, IVAN_CATHED_TALK, 13.5f),
            new PlayAnimation(IVAN, "Cathed_talk_dolmat", 20f),
            new PlayAnimation(IVAN, IVAN_CATHED, 29f),

            new PlayAnimation(KING_DOLMAT, ANIM_FINGER_UP, 29.5f),
            new PlayAnimation(KING_DOLMAT, "Baloon_horse", 38f),

            new PlayAnimation(KING_DOLMAT, ANIM_IDLE, 51.3f),

            new PlayAnimation(NEXT_CHAPTER_BTN, ANIM_NEXT_CHAPTER_BTN, 57f),
        };
    }
}
