/*
 * Holds static lookup tables of animation definitions for six zombie kinds, each an array of
 * MyAnimation entries built when the class initializes. The integer constants give each kind's
 * position in ADatas, and getAnimationData indexes ADatas to return a whole table, or null for
 * Empty. Within a table, callers pick an entry by its array position, the number in each row's
 * trailing comment, so reordering or inserting rows shifts every later index. Nothing here is
 * per-instance, so the tables are read without creating the component.
 */
using UnityEngine;

/// <summary>
/// Every member is static and Unity does not serialize static fields, so this attribute affects
/// none of the data shown. Across the tables, each WrapMode.Loop row passes 1 as its fourth
/// argument, while WrapMode.Once rows pass 2 except Load and Reload, which pass 1. The last
/// argument is 0.1 for Attack, Load and Reload, 0 for the two Dodge rows and 0.3 everywhere else.
/// </summary>
[System.Serializable]
public class AnimationData : MonoBehaviour
{
    /// <summary>
    /// Sentinel for no table: getAnimationData returns null for it instead of indexing ADatas. Only
    /// -1 is handled this way, and any other negative id still reaches the array and throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static int Empty = -1;
    /// <summary>
    /// Each kind constant equals the position of its table in ADatas, from 0 for the move table up
    /// to 5 for teleport. Changing one of these numbers, or the order of ADatas, makes
    /// getAnimationData return another kind's table.
    /// </summary>
    public static int Zombie_Move = 0;
    /// <summary>
    /// The jump table is the largest, at 20 entries, and the only one with L and R variants of the
    /// jump, giddy and watermelon rows. In it Attack sits at 4, while every other table puts Attack
    /// at 0.
    /// </summary>
    public static int Zombie_Jump = 1;
    public static int Zombie_PowerUP = 2;
    /// <summary>
    /// The throw table matches the move table at index 1 (Run1) but differs after that, so an index
    /// names a specific row only within one table.
    /// </summary>
    public static int Zombie_Throw = 3;
    /// <summary>
    /// In the shield table, plain and shield variants sit in adjacent pairs, for example Run at 2
    /// and RunShield at 3.
    /// </summary>
    public static int Zombie_Shield = 4;
    /// <summary>
    /// The highest kind id, and its table is the only one with Dodge_L and Dodge_R, at 6 and 7.
    /// ADatas has six entries, so any id above 5 throws. A new kind needs a constant set to the
    /// next index and its table appended at that same position in ADatas.
    /// </summary>
    public static int Zombie_Teleport = 5;

    /// <summary>
    /// Zombie Move
    /// </summary>
    public static MyAnimation[] AnimationDataZombieMove = new MyAnimation[] {
        new MyAnimation("Attack", WrapMode.Once, AnimationBlendMode.Blend, 2, 0, string.Empty, false, new int[1]{ 0 }, 0.1f),       //0
        new MyAnimation("Run1", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),            //1
        new MyAnimation("Run2", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),            //2
        new MyAnimation("Giddy1", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),           //3
        new MyAnimation("Giddy2", WrapMode.Once, AnimationBlendMode.Blend, 2, 0, string.Empty, false, new int[1] { 0 }, 0.3f),       //4
        new MyAnimation("Idle", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),             //5
        new MyAnimation("Climb", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),            //6
        new MyAnimation("Roll", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),             //7
        new MyAnimation("Climb Giddy1", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),     //8
        new MyAnimation("Climb Giddy2", WrapMode.Once, AnimationBlendMode.Blend, 2, 0, string.Empty, false, new int[1] { 0 }, 0.3f), //9
        new MyAnimation("Climb Watermelon1", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),//10
        new MyAnimation("Watermelon1", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f)      //11
    };

    /// <summary>
    /// Zombie Jump
    /// </summary>
    public static MyAnimation[] AnimationDataZombieJump = new MyAnimation[] {
        new MyAnimation("Jump Idle", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),          //0
        new MyAnimation("Jump1", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),               //1
        new MyAnimation("Jump2", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),               //2
        new MyAnimation("Idle", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),                //3
        new MyAnimation("Attack", WrapMode.Once, AnimationBlendMode.Blend, 2, 0, string.Empty, false, new int[1] { 0 }, 0.1f),          //4
        new MyAnimation("Jump L1", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),             //5
        new MyAnimation("Jump L2", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),             //6
        new MyAnimation("Jump L Idle", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),         //7
        new MyAnimation("Jump R1", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),             //8
        new MyAnimation("Jump R2", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),             //9
        new MyAnimation("Jump R Idle", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),         //10
        new MyAnimation("Giddy1", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),              //11
        new MyAnimation("Giddy2", WrapMode.Once, AnimationBlendMode.Blend, 2, 0, string.Empty, false, new int[1] { 0 }, 0.3f),          //12
        new MyAnimation("Giddy L1", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),           //13
        new MyAnimation("Giddy L2", WrapMode.Once, AnimationBlendMode.Blend, 2, 0, string.Empty, false, new int[1] { 0 }, 0.3f),       //14
        new MyAnimation("Giddy R1", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),           //15
        new MyAnimation("Giddy R2", WrapMode.Once, AnimationBlendMode.Blend, 2, 0, string.Empty, false, new int[1] { 0 }, 0.3f),       //16
        new MyAnimation("Watermelon1", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),        //17
        new MyAnimation("Watermelon1 L", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),      //18
        new MyAnimation("Watermelon1 R", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f)       //19
    };

    /// <summary>
    /// Zombie PowerUP
    /// </summary>
    public static MyAnimation[] AnimationDataZombiePowerUP = new MyAnimation[] {
        new MyAnimation("Attack", WrapMode.Once, AnimationBlendMode.Blend, 2, 0, string.Empty, false, new int[1] { 0 }, 0.1f),         //0
        new MyAnimation("Box", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),                 //1
        new MyAnimation("Giddy1", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),              //2
        new MyAnimation("Giddy2", WrapMode.Once, AnimationBlendMode.Blend, 2, 0, string.Empty, false, new int[1] { 0 }, 0.3f),          //3
        new MyAnimation("Power Up", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),           //4
        new MyAnimation("Rush", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),               //5
        new MyAnimation("Idle", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),               //6
        new MyAnimation("Watermelon1", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f)         //7
    };

    /// <summary>
    /// Zombie Throw
    /// </summary>
    public static MyAnimation[] AnimationDataZombieThrow = new MyAnimation[] {
        new MyAnimation("Attack", WrapMode.Once, AnimationBlendMode.Blend, 2, 0, string.Empty, false, new int[1] { 0 }, 0.1f),        //0
        new MyAnimation("Run1", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),              //1
        new MyAnimation("Load", WrapMode.Once, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.1f),          //2
        new MyAnimation("Reload", WrapMode.Once, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.1f),        //3
        new MyAnimation("Giddy1", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),             //4
        new MyAnimation("Giddy2", WrapMode.Once, AnimationBlendMode.Blend, 2, 0, string.Empty, false, new int[1] { 0 }, 0.3f),         //5
        new MyAnimation("Idle", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),               //6
        new MyAnimation("Watermelon1", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f)         //7
    };

    /// <summary>
    /// Zombie Shield
    /// </summary>
    public static MyAnimation[] AnimationDataZombieShield = new MyAnimation[] {
        new MyAnimation("Attack", WrapMode.Once, AnimationBlendMode.Blend, 2, 0, string.Empty, false, new int[1] { 0 }, 0.1f),       //0
        new MyAnimation("AttackShield", WrapMode.Once, AnimationBlendMode.Blend, 2, 0, string.Empty, false, new int[1] { 0 }, 0.3f), //1
        new MyAnimation("Run", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),              //2
        new MyAnimation("RunShield", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),        //3
        new MyAnimation("Giddy1", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),           //4
        new MyAnimation("Giddy2", WrapMode.Once, AnimationBlendMode.Blend, 2, 0, string.Empty, false, new int[1] { 0 }, 0.3f),       //5
        new MyAnimation("Idle", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),             //6
        new MyAnimation("IdleShield", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),       //7
        new MyAnimation("Watermelon1", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),      //8
        new MyAnimation("Watermelon1Shield", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f)//9
    };

    /// <summary>
    /// Zombie Teleport
    /// </summary>
    public static MyAnimation[] AnimationDataZombieTeleport = new MyAnimation[] {
        new MyAnimation("Attack", WrapMode.Once, AnimationBlendMode.Blend, 2, 0, string.Empty, false, new int[1] { 0 }, 0.1f),     //0
        new MyAnimation("Run", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),              //1
        new MyAnimation("Giddy1", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),           //2
        new MyAnimation("Giddy2", WrapMode.Once, AnimationBlendMode.Blend, 2, 0, string.Empty, false, new int[1] { 0 }, 0.3f),       //3
        new MyAnimation("Idle", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),             //4
        new MyAnimation("Idle2", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f),            //5
        new MyAnimation("Dodge_L", WrapMode.Once, AnimationBlendMode.Blend, 2, 0, string.Empty, false, new int[1] { 0 }, 0),        //6
        new MyAnimation("Dodge_R", WrapMode.Once, AnimationBlendMode.Blend, 2, 0, string.Empty, false, new int[1] { 0 }, 0),        //7
        new MyAnimation("Watermelon1", WrapMode.Loop, AnimationBlendMode.Blend, 1, 0, string.Empty, false, new int[1] { 0 }, 0.3f)      //8
    };

    /// <summary>
    /// Static initializers run in textual order, so this array must stay below the six tables,
    /// because placed above them it would capture six null references. It keeps the table
    /// references taken at that moment. Assigning a new array to one of the public table fields
    /// later therefore does not change what getAnimationData returns.
    /// </summary>
    public static MyAnimation[][] ADatas = new MyAnimation[][]{ AnimationDataZombieMove, AnimationDataZombieJump, AnimationDataZombiePowerUP, 
        AnimationDataZombieThrow, AnimationDataZombieShield, AnimationDataZombieTeleport };

    /// <summary>
    /// Returns the whole table for a kind id by direct array index, handing back the stored array
    /// itself rather than a copy. For example, Zombie_Throw is 3, so ADatas[3] is
    /// AnimationDataZombieThrow, an 8-entry table whose entry 2 is "Load". Because every caller
    /// receives the same array object, writing into it changes the table for all later lookups.
    /// Callers passing Empty must check the result for null.
    /// </summary>
    public static MyAnimation[] getAnimationData(int _idx)
    {
        // The Empty test must come before the index, since ADatas[-1] would throw. The conditional
        // operator evaluates only the branch it picks.
        return (_idx == Empty) ? null : ADatas[_idx];
    }
}
