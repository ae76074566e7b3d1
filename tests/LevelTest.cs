using System;
using System.IO;
using CreativeSpore.SmartColliders;
using UnityEngine;
using Xunit;

// The scene, the clock and the console are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets the example's level, built anew, and reads what the stand-ins print.
/// </summary>
public abstract class LevelTest
{
    protected readonly Level level = new Level();
    private readonly StringWriter output = new StringWriter();

    protected LevelTest()
    {
        Console.SetOut(output);
    }

    protected string Output => output.ToString();
    protected ControlManager Control => level.control;
    protected TextMesh Label => level.player.lbscore;

    protected void HeadHit(Component block)
    {
        block.SendMessage("OnTriggerEnter2D", level.head);
    }

    protected void Touch(BoxQuestionHidenCheck block, float normalY)
    {
        block.SendMessage("OnSmartTriggerStay2D", new SmartContactPoint { normal = new Vector3(0f, normalY, 0f), otherCollider = level.body });
    }

    protected static bool Solid(Component block) => !block.GetComponent<BoxCollider2D>().isTrigger;
}
