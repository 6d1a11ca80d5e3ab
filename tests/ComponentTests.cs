/*
 * Checks two components on objects the test builds itself: one moves its object with a pointer
 * drag and keeps where it was grabbed, and one shrinks a child bar as damage comes in, then at
 * empty hides its enemy, spawns an explosion and refills the bar.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 23 and 24: components that a caller uses.</summary>
public class ComponentTests : GameTest
{
    [Fact]
    public void DragControllerFollowsTheDragWithItsGrabOffset()
    {
        GameObject go = new GameObject("Dragged");
        go.AddComponent<PlayerController>().speed = 100;
        // A drag of 96 pixels right and 96 down in screen y moves the object from the origin to
        // (1, -1).
        Do("press 270 480", "wait 0.05", "move 366 384", "wait 0.1");
        Assert.Equal(new Vector3(1, -1).ToString(), go.transform.position.ToString());
        Do("release", "wait 0.05", "move 0 0", "wait 0.1");
        Assert.Equal(new Vector3(1, -1).ToString(), go.transform.position.ToString());
        // This press lands 96 pixels right of the object, so the object keeps that gap and does
        // not jump to the pointer.
        Do("press 462 480", "wait 0.05", "move 558 480", "wait 0.1");
        Assert.Equal(new Vector3(2, -1).ToString(), go.transform.position.ToString());
    }

    [Fact]
    public void EnemyHealthBarShrinksAndAtEmptyTheEnemyExplodesAndRefills()
    {
        GameObject enemy = new GameObject("Enemy");
        GameObject bar = new GameObject("Bar");
        bar.transform.parent = enemy.transform;
        EnemyHealth health = enemy.AddComponent<EnemyHealth>();
        health.explosionFabs = new GameObject("Explosion") { tag = "Fx" };
        // The step gives Time.deltaTime a frame's value, and giveDamage scales by it: 60 against a
        // full 50 leaves 1 - dt × 60 / 50.
        Engine.Step();
        health.giveDamage(60);
        Assert.Equal(1 - Time.deltaTime * 60 / 50, bar.transform.localScale.x, 4);
        for (int i = 0; i < 50 && enemy.activeSelf; i++)
        {
            health.giveDamage(60);
        }
        Assert.False(enemy.activeSelf);
        // Two Fx objects: the assigned template and the one explosion made from it.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Fx").Length);
        Assert.Equal(1f, bar.transform.localScale.x);
    }
}
