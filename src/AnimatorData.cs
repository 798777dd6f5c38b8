/*
 * Stores a fixed catalogue of animation data and answers index-based lookups over it. Each integer
 * constant from Assault to House selects one row of ADatas. A row holds six cells: a
 * MyAnimatorListSet table, a controller name, and four float timings. Each getter checks for Empty
 * and then casts one cell of the chosen row. Several rows share the same table array. All members
 * are static and built by field initializers in declaration order, so the tables exist before
 * ADatas reads them.
 */
using UnityEngine;
using System;
using Boo.Lang;
using System.Runtime.CompilerServices;

/// <summary>
/// Declares no instance fields or methods, so any component of this type carries no data of its own
/// and callers reach everything through the class name.
/// </summary>
[Serializable()]
public class AnimatorData : MonoBehaviour
{
    /// <summary>
    /// Sentinel index checked first by every ADatas getter. Those getters return null, an empty
    /// string or 0f for it, and the two getNo methods return false. It is the only out-of-range
    /// value that does not throw: -2 or 32 reaches the array access and raises
    /// IndexOutOfRangeException.
    /// </summary>
    [NonSerialized] public static int Empty = -1;
    /// <summary>
    /// The values 0 through 31 pick rows of ADatas by position, so each constant must equal its
    /// row's place in that array. These are mutable statics rather than constants, so assigning one
    /// anywhere changes every later lookup that uses it.
    /// </summary>
    [NonSerialized] public static int Assault = 0;
    [NonSerialized] public static int Hostage = 1;
    [NonSerialized] public static int Snipe = 2;
    [NonSerialized] public static int Animal = 3;
    /// <summary>
    /// Row 4 reuses the Snipe table but names its own controller, "Pistol", and stores the timings
    /// 1.8, 0.36, 0.5 and 0.1.
    /// </summary>
    [NonSerialized] public static int Pistol = 4;
    /// <summary>
    /// Row 5 matches row 0 cell for cell: the same Assault table, the controller name "Assault" and
    /// the same four timings. Every getter here therefore returns the same result for 5 as for 0.
    /// </summary>
    [NonSerialized] public static int Machine = 5;
    /// <summary>
    /// Row 6 is the only row that uses AnimatorDataShotgun. Its reload time of 0.66 is smaller than
    /// its load time of 1.2, the reverse of most rows with timings.
    /// </summary>
    [NonSerialized] public static int Shotgun = 6;
    [NonSerialized] public static int Grenade = 7;
    /// <summary>
    /// getNoLoadWeapon returns true for this index, although row 8 still stores a load time of 0.3
    /// and a maximum of 0.1. getTimeLoad(8) keeps returning 0.3 regardless of that flag.
    /// </summary>
    [NonSerialized] public static int Mgl = 8;
    [NonSerialized] public static int Kidnapper = 9;
    [NonSerialized] public static int HostageKidnapped = 10;
    [NonSerialized] public static int Shield = 11;
    /// <summary>
    /// Both getNoReloadWeapon and getNoLoadWeapon return true for 12, yet row 12 stores the Assault
    /// timings 1.8, 0.36, 0.5 and 0.1. Those getters do not read the row at all.
    /// </summary>
    [NonSerialized] public static int M134 = 12;
    [NonSerialized] public static int Reporter = 13;
    [NonSerialized] public static int Explorer = 14;
    [NonSerialized] public static int Rider = 15;
    [NonSerialized] public static int Gunner = 16;
    /// <summary>
    /// Rows 17 and 18 reuse the Assault table and its timings but name the controllers "Assault_2"
    /// and "Assault_fnp90".
    /// </summary>
    [NonSerialized] public static int Assault2 = 17;
    [NonSerialized] public static int Fnp90 = 18;
    /// <summary>
    /// Row 19 reuses the Snipe table. Its controller name "Colt anaconda" contains a space, and
    /// that space is carried into the path getAnimatorControllerPath builds.
    /// </summary>
    [NonSerialized] public static int ColtAnaconda = 19;
    [NonSerialized] public static int M60 = 20;
    /// <summary>
    /// Index 21 is separate from M134 (12): it has its own table, and the getNo methods compare
    /// only against 12 and 8, so they return false for it.
    /// </summary>
    [NonSerialized] public static int BossM134 = 21;
    [NonSerialized] public static int BossM202A1 = 22;
    [NonSerialized] public static int BossUzi = 23;
    [NonSerialized] public static int BossRemington870 = 24;
    [NonSerialized] public static int BossRg6 = 25;
    [NonSerialized] public static int MachineCannon = 26;
    [NonSerialized] public static int MachineGunTower = 27;
    [NonSerialized] public static int BossM82a1 = 28;
    [NonSerialized] public static int BossCannon = 29;
    [NonSerialized] public static int BossFnp90 = 30;
    /// <summary>
    /// House is the last index, 31, so ADatas needs exactly 32 rows for every constant to resolve.
    /// </summary>
    [NonSerialized] public static int House = 31;

    /// <summary>
    /// Each entry passes a name, an integer that is 0, 1 or 2 in these tables, two flags, and three
    /// string arrays. The one-element array {""} fills any array slot that has no names. The third
    /// array holds dotted paths in Unity's "Layer Name.State Name" form. The Load entry packs two
    /// such paths into one string, joined by a pipe. Hide Over points at "Base Layer.Run". Rows 0,
    /// 5, 8, 12, 17, 18 and 20 all hold this same array instance.
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataAssault = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Shot", 2, true, true, new string[]{"Shot Over"}, new string[]{"Shot"}, new string[]{"Top Additive.Shot"}), new MyAnimatorListSet("Run", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Kneel", "Roll", "Idle"}, new string[]{""}), new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Run", "Run Left", "Run Right", "Kneel", "Roll", "Idle", "Lift", "Run Player"}, new string[]{""}), new MyAnimatorListSet("Run Left", 0, true, false, new string[]{""}, new string[]{"Aim", "Run", "Run Right", "Kneel", "Roll", "Idle"}, new string[]{""}), new MyAnimatorListSet("Run Right", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run", "Kneel", "Roll", "Idle"}, new string[]{""}), new MyAnimatorListSet("Change", 1, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Override.Change"}), new MyAnimatorListSet("Reload", 1, false, true, new string[]{""}, new string[]{""}, new string[]{"Reload Load.Reload", "Reload Load.Load"}), new MyAnimatorListSet("Kneel", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Roll", "Idle", "Lift"}, new string[]{""}), new MyAnimatorListSet("Load", 1, true, true, new string[]{""}, new string[]{"Shot"}, new string[]{"Top Override.Load|Reload load Shotgun.Load"}), new MyAnimatorListSet("Hurt1", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt1"}), new MyAnimatorListSet("Hurt2", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt2"}), new MyAnimatorListSet("Hide", 0, true, false, new string[]{""}, new string[]{"Hide Over"}, new string[]{"Base Layer.Hide Kneel"}), new MyAnimatorListSet("Hide Left", 0, true, false, new string[]{""}, new string[]{"Hide Over"}, new string[]{"Base Layer.Hide Left"}), new MyAnimatorListSet("Hide Right", 0, true, false, new string[]{""}, new string[]{"Hide Over"}, new string[]{"Base Layer.Hide Right"}), new MyAnimatorListSet("Hide Over", 0, true, true, new string[]{""}, new string[]{"Hide"}, new string[]{"Base Layer.Run"}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die1"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die2"}), new MyAnimatorListSet("Shot Over", 2, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Giddy", 1, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Roll", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Kneel", "Idle"}, new string[]{""}), new MyAnimatorListSet("Idle", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Kneel", "Roll"}, new string[]{""}), new MyAnimatorListSet("Victory", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Victory"}), new MyAnimatorListSet("Reload2", 1, false, true, new string[]{""}, new string[]{""}, new string[]{"Top Override.Reload2"}), new MyAnimatorListSet("Lanuch", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Lanuch"}), new MyAnimatorListSet("Die Over", 0, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Lift", 0, true, false, new string[]{""}, new string[]{"Aim", "Kneel"}, new string[]{""}), new MyAnimatorListSet("Run Player", 0, true, false, new string[]{""}, new string[]{"Aim", "Run", "Run Right", "Kneel", "Roll", "Idle", "Run Left"}, new string[]{""})
    };
    /// <summary>
    /// Every entry here uses integer 0 and only base-layer paths. Run, Scare and Walk list each
    /// other and Wave in their second array, while Wave, Die1 and Die2 list nothing.
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataHostage = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Run", 0, true, false, new string[]{""}, new string[]{"Wave", "Scare", "Walk"}, new string[]{""}), new MyAnimatorListSet("Scare", 0, true, false, new string[]{""}, new string[]{"Wave", "Walk"}, new string[]{""}), new MyAnimatorListSet("Wave", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Wave"}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die1"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die2"}), new MyAnimatorListSet("Walk", 0, true, false, new string[]{""}, new string[]{"Wave", "Scare"}, new string[]{""})
    };
    /// <summary>
    /// Has the Assault layout minus Reload2 and Lanuch. Its Load entry has the single path "Top
    /// Override.Load" instead of the piped pair. Rows 2, 4 and 19 share this instance, so a change
    /// to it shows up under all three indexes.
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataSnipe = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Shot", 2, true, true, new string[]{"Shot Over"}, new string[]{"Shot"}, new string[]{"Top Additive.Shot"}), new MyAnimatorListSet("Run", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Kneel", "Roll", "Idle"}, new string[]{""}), new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Run", "Run Left", "Run Right", "Kneel", "Roll", "Idle", "Lift", "Run Player"}, new string[]{""}), new MyAnimatorListSet("Run Left", 0, true, false, new string[]{""}, new string[]{"Aim", "Run", "Run Right", "Kneel", "Roll", "Idle"}, new string[]{""}), new MyAnimatorListSet("Run Right", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run", "Kneel", "Roll", "Idle"}, new string[]{""}), new MyAnimatorListSet("Change", 1, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Override.Change"}), new MyAnimatorListSet("Reload", 1, false, true, new string[]{""}, new string[]{""}, new string[]{"Reload Load.Reload", "Reload Load.Load"}), new MyAnimatorListSet("Kneel", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Roll", "Idle", "Lift"}, new string[]{""}), new MyAnimatorListSet("Load", 1, true, true, new string[]{""}, new string[]{"Shot"}, new string[]{"Top Override.Load"}), new MyAnimatorListSet("Hurt1", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt1"}), new MyAnimatorListSet("Hurt2", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt2"}), new MyAnimatorListSet("Hide", 0, true, false, new string[]{""}, new string[]{"Hide Over"}, new string[]{"Base Layer.Hide Kneel"}), new MyAnimatorListSet("Hide Left", 0, true, false, new string[]{""}, new string[]{"Hide Over"}, new string[]{"Base Layer.Hide Left"}), new MyAnimatorListSet("Hide Right", 0, true, false, new string[]{""}, new string[]{"Hide Over"}, new string[]{"Base Layer.Hide Right"}), new MyAnimatorListSet("Hide Over", 0, true, true, new string[]{""}, new string[]{"Hide"}, new string[]{"Base Layer.Run"}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die1"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die2"}), new MyAnimatorListSet("Shot Over", 2, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Giddy", 1, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Roll", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Kneel", "Idle"}, new string[]{""}), new MyAnimatorListSet("Idle", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Kneel", "Roll"}, new string[]{""}), new MyAnimatorListSet("Victory", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Victory"}), new MyAnimatorListSet("Die Over", 0, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Lift", 0, true, false, new string[]{""}, new string[]{"Aim", "Kneel"}, new string[]{""}), new MyAnimatorListSet("Run Player", 0, true, false, new string[]{""}, new string[]{"Aim", "Run", "Run Right", "Kneel", "Roll", "Idle", "Run Left"}, new string[]{""})
    };
    /// <summary>
    /// A single Run entry with all three arrays empty. This is the smallest table in the class.
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataAnimal = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Run", 0, true, false, new string[]{""}, new string[]{""}, new string[]{""})
    };
    /// <summary>
    /// Matches the Snipe table except that Change points at "Top Override.Load" instead of "Top
    /// Override.Change".
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataGrenade = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Shot", 2, true, true, new string[]{"Shot Over"}, new string[]{"Shot"}, new string[]{"Top Additive.Shot"}), new MyAnimatorListSet("Run", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Kneel", "Roll", "Idle"}, new string[]{""}), new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Run", "Run Left", "Run Right", "Kneel", "Roll", "Idle", "Lift", "Run Player"}, new string[]{""}), new MyAnimatorListSet("Run Left", 0, true, false, new string[]{""}, new string[]{"Aim", "Run", "Run Right", "Kneel", "Roll", "Idle"}, new string[]{""}), new MyAnimatorListSet("Run Right", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run", "Kneel", "Roll", "Idle"}, new string[]{""}), new MyAnimatorListSet("Change", 1, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Override.Load"}), new MyAnimatorListSet("Reload", 1, false, true, new string[]{""}, new string[]{""}, new string[]{"Reload Load.Reload", "Reload Load.Load"}), new MyAnimatorListSet("Kneel", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Roll", "Idle", "Lift"}, new string[]{""}), new MyAnimatorListSet("Load", 1, true, true, new string[]{""}, new string[]{"Shot"}, new string[]{"Top Override.Load"}), new MyAnimatorListSet("Hurt1", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt1"}), new MyAnimatorListSet("Hurt2", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt2"}), new MyAnimatorListSet("Hide", 0, true, false, new string[]{""}, new string[]{"Hide Over"}, new string[]{"Base Layer.Hide Kneel"}), new MyAnimatorListSet("Hide Left", 0, true, false, new string[]{""}, new string[]{"Hide Over"}, new string[]{"Base Layer.Hide Left"}), new MyAnimatorListSet("Hide Right", 0, true, false, new string[]{""}, new string[]{"Hide Over"}, new string[]{"Base Layer.Hide Right"}), new MyAnimatorListSet("Hide Over", 0, true, true, new string[]{""}, new string[]{"Hide"}, new string[]{"Base Layer.Run"}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die1"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die2"}), new MyAnimatorListSet("Shot Over", 2, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Giddy", 1, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Roll", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Kneel", "Idle"}, new string[]{""}), new MyAnimatorListSet("Idle", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Kneel", "Roll"}, new string[]{""}), new MyAnimatorListSet("Victory", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Victory"}), new MyAnimatorListSet("Die Over", 0, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Lift", 0, true, false, new string[]{""}, new string[]{"Aim", "Kneel"}, new string[]{""}), new MyAnimatorListSet("Run Player", 0, true, false, new string[]{""}, new string[]{"Aim", "Run", "Run Right", "Kneel", "Roll", "Idle", "Run Left"}, new string[]{""})
    };
    /// <summary>
    /// Shooting and hurting use integer 0 with Base Layer paths here, not the additive layer. Shot
    /// lists two paths, "Kidnapper Shot" and "Shot". Hurt1 and Hurt2 both resolve to "Base
    /// Layer.Hurt". Hostage Die has both flags false and points at "Base Layer.Aim".
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataKidnapper = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Lift", "Idle"}, new string[]{""}), new MyAnimatorListSet("Shot", 0, true, true, new string[]{"Shot Over"}, new string[]{"Shot"}, new string[]{"Base Layer.Kidnapper Shot", "Base Layer.Shot"}), new MyAnimatorListSet("Shot Over", 0, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Lift", 0, true, false, new string[]{""}, new string[]{"Idle", "Aim"}, new string[]{""}), new MyAnimatorListSet("Hostage Die", 0, false, false, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Aim"}), new MyAnimatorListSet("Reload", 1, false, true, new string[]{""}, new string[]{""}, new string[]{"Top Override.Reload", "Top Override.Load"}), new MyAnimatorListSet("Hurt1", 0, true, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Hurt"}), new MyAnimatorListSet("Hurt2", 0, true, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Hurt"}), new MyAnimatorListSet("Giddy", 1, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die1"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die2"}), new MyAnimatorListSet("Idle", 0, true, false, new string[]{""}, new string[]{"Aim", "Lift"}, new string[]{""})
    };
    /// <summary>
    /// Giddy is the only integer-1 entry. Unlike the Giddy entries in other tables, it lists names
    /// in its second array (Thank, Lift, Idle). Thank has its first flag false and a single Base
    /// Layer path.
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataHostageKidnapped = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Giddy", 1, true, false, new string[]{""}, new string[]{"Thank", "Lift", "Idle"}, new string[]{""}), new MyAnimatorListSet("Thank", 0, false, true, new string[]{""}, new string[]{"Giddy", "Lift", "Idle"}, new string[]{"Base Layer.Thank"}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die1"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die2"}), new MyAnimatorListSet("Lift", 0, true, false, new string[]{""}, new string[]{"Thank", "Idle"}, new string[]{""}), new MyAnimatorListSet("Idle", 0, true, false, new string[]{""}, new string[]{"Aim", "Lift", "Giddy", "Thank"}, new string[]{""})
    };
    /// <summary>
    /// Shot, Shot Over, Hurt1 and Hurt2 use integer 1 here, while their paths still start with "Top
    /// Additive". Walk Left and Walk Right take the place of the run entries other tables use.
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataShield = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Walk Left", "Walk Right", "Idle"}, new string[]{""}), new MyAnimatorListSet("Shot", 1, true, true, new string[]{"Shot Over"}, new string[]{"Shot"}, new string[]{"Top Additive.Shot"}), new MyAnimatorListSet("Walk Left", 0, true, false, new string[]{""}, new string[]{"Aim", "Idle", "Lift", "Walk Right"}, new string[]{""}), new MyAnimatorListSet("Walk Right", 0, true, false, new string[]{""}, new string[]{"Aim", "Idle", "Lift", "Walk Left"}, new string[]{""}), new MyAnimatorListSet("Shot Over", 1, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Lift", 0, true, false, new string[]{""}, new string[]{"Walk Left", "Walk Right", "Aim", "Idle"}, new string[]{""}), new MyAnimatorListSet("Hurt1", 1, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt1"}), new MyAnimatorListSet("Hurt2", 1, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt2"}), new MyAnimatorListSet("Giddy", 1, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die1"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die2"}), new MyAnimatorListSet("Idle", 0, true, false, new string[]{""}, new string[]{"Walk Left", "Walk Right", "Aim", "Lift"}, new string[]{""})
    };
    /// <summary>
    /// Action, Action2 and Action3 map to Action1, Action2 and Action3 on a layer named "Action".
    /// Each of them lists Run, and Run lists nothing.
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataReporter = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Run", 0, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Giddy", 1, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Action", 0, true, true, new string[]{""}, new string[]{"Run"}, new string[]{"Action.Action1"}), new MyAnimatorListSet("Action2", 0, true, true, new string[]{""}, new string[]{"Run"}, new string[]{"Action.Action2"}), new MyAnimatorListSet("Action3", 0, true, true, new string[]{""}, new string[]{"Run"}, new string[]{"Action.Action3"}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die1"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die2"})
    };
    /// <summary>
    /// A single Action entry on "Base Layer.Action" lists Run. The other entries are Run, Giddy and
    /// the two Die entries.
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataExplorer = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Run", 0, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Giddy", 1, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Action", 0, true, true, new string[]{""}, new string[]{"Run"}, new string[]{"Base Layer.Action"}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die1"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die2"})
    };
    /// <summary>
    /// The Assault layout plus one extra "Reload Shotgun" entry. That entry lists Shot and Load in
    /// its second array and points at a state on the "Reload load Shotgun" layer, the same layer
    /// named after the pipe in Load's path.
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataShotgun = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Shot", 2, true, true, new string[]{"Shot Over"}, new string[]{"Shot"}, new string[]{"Top Additive.Shot"}), new MyAnimatorListSet("Run", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Kneel", "Roll", "Idle"}, new string[]{""}), new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Run", "Run Left", "Run Right", "Kneel", "Roll", "Idle", "Lift", "Run Player"}, new string[]{""}), new MyAnimatorListSet("Run Left", 0, true, false, new string[]{""}, new string[]{"Aim", "Run", "Run Right", "Kneel", "Roll", "Idle"}, new string[]{""}), new MyAnimatorListSet("Run Right", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run", "Kneel", "Roll", "Idle"}, new string[]{""}), new MyAnimatorListSet("Change", 1, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Override.Change"}), new MyAnimatorListSet("Reload", 1, false, true, new string[]{""}, new string[]{""}, new string[]{"Reload Load.Reload", "Reload Load.Load"}), new MyAnimatorListSet("Kneel", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Roll", "Idle", "Lift"}, new string[]{""}), new MyAnimatorListSet("Load", 1, true, true, new string[]{""}, new string[]{"Shot"}, new string[]{"Top Override.Load|Reload load Shotgun.Load"}), new MyAnimatorListSet("Hurt1", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt1"}), new MyAnimatorListSet("Hurt2", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt2"}), new MyAnimatorListSet("Hide", 0, true, false, new string[]{""}, new string[]{"Hide Over"}, new string[]{"Base Layer.Hide Kneel"}), new MyAnimatorListSet("Hide Left", 0, true, false, new string[]{""}, new string[]{"Hide Over"}, new string[]{"Base Layer.Hide Left"}), new MyAnimatorListSet("Hide Right", 0, true, false, new string[]{""}, new string[]{"Hide Over"}, new string[]{"Base Layer.Hide Right"}), new MyAnimatorListSet("Hide Over", 0, true, true, new string[]{""}, new string[]{"Hide"}, new string[]{"Base Layer.Run"}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die1"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die2"}), new MyAnimatorListSet("Shot Over", 2, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Giddy", 1, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Roll", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Kneel", "Idle"}, new string[]{""}), new MyAnimatorListSet("Idle", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Kneel", "Roll"}, new string[]{""}), new MyAnimatorListSet("Victory", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Victory"}), new MyAnimatorListSet("Reload2", 1, false, true, new string[]{""}, new string[]{""}, new string[]{"Top Override.Reload2"}), new MyAnimatorListSet("Lanuch", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Lanuch"}), new MyAnimatorListSet("Reload Shotgun", 1, true, true, new string[]{""}, new string[]{"Shot", "Load"}, new string[]{"Reload load Shotgun.Reload Shotgun"}), new MyAnimatorListSet("Die Over", 0, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Lift", 0, true, false, new string[]{""}, new string[]{"Aim", "Kneel"}, new string[]{""}), new MyAnimatorListSet("Run Player", 0, true, false, new string[]{""}, new string[]{"Aim", "Run", "Run Right", "Kneel", "Roll", "Idle", "Run Left"}, new string[]{""})
    };
    /// <summary>
    /// Ride is the only entry without a path and lists both hurt entries. Hurt1 and Hurt2 share
    /// "Base Layer.Hurt", and Die1 and Die2 share "Base Layer.Die".
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataRider = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Hurt1", 0, true, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Hurt"}), new MyAnimatorListSet("Hurt2", 0, true, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Hurt"}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die"}), new MyAnimatorListSet("Ride", 0, true, false, new string[]{""}, new string[]{"Hurt1", "Hurt2"}, new string[]{""})
    };
    /// <summary>
    /// Hurt1 and Hurt2 each carry both hurt paths in the same order. Idle and Aim list both hurt
    /// entries. Giddy is the only entry on integer 1.
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataGunner = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Idle", 0, true, false, new string[]{""}, new string[]{"Hurt1", "Hurt2"}, new string[]{""}), new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Hurt1", "Hurt2"}, new string[]{""}), new MyAnimatorListSet("Hurt1", 0, true, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Hurt1", "Base Layer.Hurt2"}), new MyAnimatorListSet("Hurt2", 0, true, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Hurt1", "Base Layer.Hurt2"}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die"}), new MyAnimatorListSet("Shot", 0, true, true, new string[]{"Shot Over"}, new string[]{"Shot"}, new string[]{"Base Layer.Shot"}), new MyAnimatorListSet("Shot Over", 0, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Giddy", 1, true, false, new string[]{""}, new string[]{""}, new string[]{""})
    };
    /// <summary>
    /// Defines no Die1 or Die2 entries. Break sits on the base layer with both flags true and lists
    /// Aim and Run, and those two list Break in turn.
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataBossM134 = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Run", 0, true, false, new string[]{""}, new string[]{"Aim", "Break"}, new string[]{""}), new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Run", "Break"}, new string[]{""}), new MyAnimatorListSet("Giddy", 1, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Back", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Back"}), new MyAnimatorListSet("Run2", 0, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Shot", 2, true, true, new string[]{"Shot Over"}, new string[]{"Shot"}, new string[]{"Top Additive.Shot"}), new MyAnimatorListSet("Hurt1", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt1"}), new MyAnimatorListSet("Hurt2", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt2"}), new MyAnimatorListSet("Shot Over", 2, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Break", 0, true, true, new string[]{""}, new string[]{"Aim", "Run"}, new string[]{"Base Layer.Break"})
    };
    /// <summary>
    /// Three shooting entries, Shot, Shot R and Shot L, each list all three names and put Shot Over
    /// in their first array. Every one of them uses integer 2.
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataBossM202A1 = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Run", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right"}, new string[]{""}), new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Run", "Run Left", "Run Right"}, new string[]{""}), new MyAnimatorListSet("Giddy", 1, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Shot", 2, true, true, new string[]{"Shot Over"}, new string[]{"Shot", "Shot R", "Shot L"}, new string[]{"Top Additive.Shot"}), new MyAnimatorListSet("Hurt1", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt1"}), new MyAnimatorListSet("Hurt2", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt2"}), new MyAnimatorListSet("Shot Over", 2, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Shot R", 2, true, true, new string[]{"Shot Over"}, new string[]{"Shot", "Shot R", "Shot L"}, new string[]{"Top Additive.Shot R"}), new MyAnimatorListSet("Shot L", 2, true, true, new string[]{"Shot Over"}, new string[]{"Shot", "Shot R", "Shot L"}, new string[]{"Top Additive.Shot L"}), new MyAnimatorListSet("Run Left", 0, true, false, new string[]{""}, new string[]{"Aim", "Run", "Run Right"}, new string[]{""}), new MyAnimatorListSet("Run Right", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run"}, new string[]{""})
    };
    /// <summary>
    /// Has Shot R and Shot L but no plain Shot entry. Roll and Hide Kneel join Run and Aim as
    /// base-layer entries that list one another.
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataBossUzi = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Run", 0, true, false, new string[]{""}, new string[]{"Aim", "Break", "Roll", "Hide Kneel"}, new string[]{""}), new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Run", "Break", "Roll", "Hide Kneel"}, new string[]{""}), new MyAnimatorListSet("Giddy", 1, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Back", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Back"}), new MyAnimatorListSet("Run2", 0, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Hurt1", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt1"}), new MyAnimatorListSet("Hurt2", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt2"}), new MyAnimatorListSet("Shot Over", 2, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Break", 0, true, true, new string[]{""}, new string[]{"Aim", "Run"}, new string[]{"Base Layer.Break"}), new MyAnimatorListSet("Shot R", 2, true, true, new string[]{"Shot Over"}, new string[]{"Shot R", "Shot L"}, new string[]{"Top Additive.Shot R"}), new MyAnimatorListSet("Shot L", 2, true, true, new string[]{"Shot Over"}, new string[]{"Shot R", "Shot L"}, new string[]{"Top Additive.Shot L"}), new MyAnimatorListSet("Hide Kneel", 0, true, false, new string[]{""}, new string[]{"Aim", "Run", "Roll", "Break"}, new string[]{""}), new MyAnimatorListSet("Roll", 0, true, false, new string[]{""}, new string[]{"Aim", "Run", "Hide Kneel"}, new string[]{""})
    };
    /// <summary>
    /// Load uses the same piped two-path string as the Assault and Shotgun tables. Reload Shotgun
    /// lists Shot and Load, and Aim and Break list each other.
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataBossRemington870 = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Shot", 2, true, true, new string[]{"Shot Over"}, new string[]{"Shot"}, new string[]{"Top Additive.Shot"}), new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Break"}, new string[]{""}), new MyAnimatorListSet("Load", 1, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Override.Load|Reload load Shotgun.Load"}), new MyAnimatorListSet("Hurt1", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt1"}), new MyAnimatorListSet("Hurt2", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt2"}), new MyAnimatorListSet("Shot Over", 2, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Giddy", 1, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Reload Shotgun", 1, true, true, new string[]{""}, new string[]{"Shot", "Load"}, new string[]{"Reload load Shotgun.Reload Shotgun"}), new MyAnimatorListSet("Break", 0, true, true, new string[]{""}, new string[]{"Aim"}, new string[]{"Base Layer.Break"})
    };
    /// <summary>
    /// Die1 and Die2 share "Base Layer.Die", and a Die Over entry with empty arrays follows them.
    /// Aim, Run Left and Run Right list one another.
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataBossRG6 = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Shot", 2, true, true, new string[]{"Shot Over"}, new string[]{"Shot"}, new string[]{"Top Additive.Shot"}), new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Run Left", "Run Right"}, new string[]{""}), new MyAnimatorListSet("Run Left", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Right"}, new string[]{""}), new MyAnimatorListSet("Run Right", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left"}, new string[]{""}), new MyAnimatorListSet("Hurt1", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt1"}), new MyAnimatorListSet("Hurt2", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt2"}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die"}), new MyAnimatorListSet("Shot Over", 2, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Giddy", 1, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Die Over", 0, true, true, new string[]{""}, new string[]{""}, new string[]{""})
    };
    /// <summary>
    /// Shot uses integer 0, lists only itself in its second array, and names nothing in its first.
    /// This is unlike the tables above, where Shot points to a Shot Over entry.
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataMachineCannon = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Shot", "Idle"}, new string[]{""}), new MyAnimatorListSet("Shot", 0, true, true, new string[]{""}, new string[]{"Shot"}, new string[]{"Base Layer.Shot"}), new MyAnimatorListSet("Idle", 0, true, false, new string[]{""}, new string[]{"Shot", "Aim"}, new string[]{""})
    };
    /// <summary>
    /// Shot uses integer 1 and the path "Shot.Shot", so it sits on a layer named "Shot" rather than
    /// the base layer.
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataMachineGunTower = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Idle"}, new string[]{""}), new MyAnimatorListSet("Shot", 1, true, true, new string[]{""}, new string[]{"Shot"}, new string[]{"Shot.Shot"}), new MyAnimatorListSet("Idle", 0, true, false, new string[]{""}, new string[]{"Aim"}, new string[]{""})
    };
    /// <summary>
    /// Run3 has its first flag false, its second flag true and all arrays empty. Run2 lists Jump,
    /// Jump lists Jump2, and Jump2 points at "Jump.Jump2", so these three entries chain one after
    /// another.
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataBossM82a1 = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Run3", 0, false, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Break", "Hide", "Run2"}, new string[]{""}), new MyAnimatorListSet("Giddy", 1, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Back", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Back"}), new MyAnimatorListSet("Run2", 0, false, true, new string[]{""}, new string[]{"Jump"}, new string[]{"Base Layer.Run2"}), new MyAnimatorListSet("Hurt1", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt1"}), new MyAnimatorListSet("Hurt2", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt2"}), new MyAnimatorListSet("Shot Over", 2, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Break", 0, true, true, new string[]{""}, new string[]{"Aim"}, new string[]{"Base Layer.Break"}), new MyAnimatorListSet("Hide", 0, true, false, new string[]{""}, new string[]{"Aim"}, new string[]{""}), new MyAnimatorListSet("Shot", 2, true, true, new string[]{"Shot Over"}, new string[]{"Shot"}, new string[]{"Top Additive.Shot"}), new MyAnimatorListSet("Jump", 0, true, true, new string[]{""}, new string[]{"Jump2"}, new string[]{""}), new MyAnimatorListSet("Jump2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Jump.Jump2"})
    };
    /// <summary>
    /// Shooting is split into Shot R and Shot L only, both on integer 2. Aim and Break list each
    /// other.
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataBossCannon = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Break"}, new string[]{""}), new MyAnimatorListSet("Hurt1", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt1"}), new MyAnimatorListSet("Hurt2", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt2"}), new MyAnimatorListSet("Shot Over", 2, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Giddy", 1, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Break", 0, true, true, new string[]{""}, new string[]{"Aim"}, new string[]{"Base Layer.Break"}), new MyAnimatorListSet("Shot R", 2, true, true, new string[]{"Shot Over"}, new string[]{"Shot R", "Shot L"}, new string[]{"Top Additive.Shot R"}), new MyAnimatorListSet("Shot L", 2, true, true, new string[]{"Shot Over"}, new string[]{"Shot R", "Shot L"}, new string[]{"Top Additive.Shot L"})
    };
    /// <summary>
    /// Giddy uses integer 0 here, unlike the integer 1 it has in the other tables. The overlay
    /// entries use 1. The Die paths contain a space ("Die 1", "Die 2"). Shot R and Shot L each
    /// carry two paths, one from the Run Right variant and one from the Run Left variant.
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataBossFnp90 = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Jump", 0, true, true, new string[]{""}, new string[]{"Jump2"}, new string[]{""}), new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Jump", "Run Left", "Run Right"}, new string[]{""}), new MyAnimatorListSet("Giddy", 0, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Hurt1", 1, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt1"}), new MyAnimatorListSet("Hurt2", 1, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt2"}), new MyAnimatorListSet("Shot Over", 1, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die 1"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die 2"}), new MyAnimatorListSet("Die Over", 0, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Run Left", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Right", "Jump"}, new string[]{""}), new MyAnimatorListSet("Run Right", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Jump"}, new string[]{""}), new MyAnimatorListSet("Jump2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Jump.Jump2"}), new MyAnimatorListSet("Shot R", 1, true, true, new string[]{"Shot Over"}, new string[]{"Shot R", "Shot L"}, new string[]{"Top Additive.Run Right Shot R", "Top Additive.Run Left Shot R"}), new MyAnimatorListSet("Shot L", 1, true, true, new string[]{"Shot Over"}, new string[]{"Shot R", "Shot L"}, new string[]{"Top Additive.Run Right Shot L", "Top Additive.Run Left Shot L"})
    };
    /// <summary>
    /// Two entries whose second arrays name each other and whose path arrays are empty. Their names
    /// are used exactly as written.
    /// </summary>
    [NonSerialized]
    public static MyAnimatorListSet[] AnimatorDataHouse = new MyAnimatorListSet[]
    {
        new MyAnimatorListSet("Gavin", 0, true, true, new string[]{""}, new string[]{"Drunk"}, new string[]{""}), new MyAnimatorListSet("Drunk", 0, true, true, new string[]{""}, new string[]{"Gavin"}, new string[]{""})
    };

    /// <summary>
    /// Column 0 of every ADatas row holds the MyAnimatorListSet[] table that getAnimatorData casts
    /// back out.
    /// </summary>
    [NonSerialized] public static int Animator_Data = 0;
    /// <summary>
    /// Column 1 holds a string controller name. The controller getters and both path builders read
    /// it.
    /// </summary>
    [NonSerialized] public static int Animator_Controller = 1;
    /// <summary>
    /// Columns 2 to 5 hold boxed floats. Every row stores them as float literals, so the (float)
    /// unboxing in the time getters succeeds. An int or double stored here would make those casts
    /// throw InvalidCastException.
    /// </summary>
    [NonSerialized] public static int Reload_Time = 2;
    [NonSerialized] public static int Reload_Time_Max = 3;
    [NonSerialized] public static int Load_Time = 4;
    [NonSerialized] public static int Load_Time_Max = 5;

    /// <summary>
    /// Each row is an object[] whose six cells follow the column constants above, and row i belongs
    /// to index constant i. C# runs static field initializers in textual order, so this array must
    /// stay below every table it references. Placed above them, it would capture null tables. Rows
    /// with no reload or load behaviour store 0f in all four timing cells.
    /// </summary>
    [NonSerialized]
    public static object[][] ADatas = new object[][]
    {
        new object[]{AnimatorDataAssault, "Assault", 1.8f, 0.36f, 0.5f, 0.1f},
		new object[]{AnimatorDataHostage, "Hostage", 0f, 0f, 0f, 0f},
		new object[]{AnimatorDataSnipe, "Snipe", 1.8f, 0.36f, 1.2f, 0.24f},
		new object[]{AnimatorDataAnimal, "Animal", 0f, 0f, 0f, 0f},
		new object[]{AnimatorDataSnipe, "Pistol", 1.8f, 0.36f, 0.5f, 0.1f},
		new object[]{AnimatorDataAssault, "Assault", 1.8f, 0.36f, 0.5f, 0.1f},
		new object[]{AnimatorDataShotgun, "Shotgun", 0.66f, 0.12f, 1.2f, 0.24f},
		new object[]{AnimatorDataGrenade, "Grenade", 0.6f, 0.2f, 0.34f, 0.1f},
		new object[]{AnimatorDataAssault, "M32mgl", 2.5f, 0.5f, 0.3f, 0.1f},
		new object[]{AnimatorDataKidnapper, "Kidnapper", 1.8f, 0.36f, 0.3f, 0.1f},
		new object[]{AnimatorDataHostageKidnapped, "Hostage_Kidnapped", 0f, 0f, 0f, 0f},
		new object[]{AnimatorDataShield, "Shield", 0f, 0f, 0f, 0f},
		new object[]{AnimatorDataAssault, "M134", 1.8f, 0.36f, 0.5f, 0.1f},
		new object[]{AnimatorDataReporter, "Reporter", 0f, 0f, 0f, 0f},
		new object[]{AnimatorDataExplorer, "Explorer", 0f, 0f, 0f, 0f},
		new object[]{AnimatorDataRider, "Rider", 0f, 0f, 0f, 0f},
		new object[]{AnimatorDataGunner, "Gunner", 0f, 0f, 0f, 0f},
		new object[]{AnimatorDataAssault, "Assault_2", 1.8f, 0.36f, 0.5f, 0.1f},
		new object[]{AnimatorDataAssault, "Assault_fnp90", 1.8f, 0.36f, 0.5f, 0.1f},
		new object[]{AnimatorDataSnipe, "Colt anaconda", 1.8f, 0.36f, 0.5f, 0.1f},
		new object[]{AnimatorDataAssault, "M60", 1.8f, 0.36f, 0.5f, 0.1f},
		new object[]{AnimatorDataBossM134, "Boss_01_M134", 0f, 0f, 0f, 0f},
		new object[]{AnimatorDataBossM202A1, "Boss_01_M202A1", 0f, 0f, 0f, 0f},
		new object[]{AnimatorDataBossUzi, "Boss_02_Uzi", 0f, 0f, 0f, 0f},
		new object[]{AnimatorDataBossRemington870, "Boss_02_Remington 870", 0f, 0f, 0f, 0f},
		new object[]{AnimatorDataBossRG6, "Boss_02_Rg6", 0f, 0f, 0f, 0f},
		new object[]{AnimatorDataMachineCannon, "machine_cannon", 0f, 0f, 0f, 0f},
		new object[]{AnimatorDataMachineGunTower, "machine_gun tower", 0f, 0f, 0f, 0f},
		new object[]{AnimatorDataBossM82a1, "Boss_03_M82a1", 0f, 0f, 0f, 0f},
		new object[]{AnimatorDataBossCannon, "Boss_03_Cannon", 0f, 0f, 0f, 0f},
		new object[]{AnimatorDataBossFnp90, "Boss_03_Fnp90", 0f, 0f, 0f, 0f},
		new object[]{AnimatorDataHouse, "House", 0f, 0f, 0f, 0f}
    };

    /// <summary>
    /// Returns the table for an index. Several indexes return the very same array instance, for
    /// example 0, 5 and 8 all return AnimatorDataAssault.
    /// </summary>
    public static MyAnimatorListSet[] getAnimatorData(int _idx)
    {
        // Empty yields null, so callers must handle a null table. Any other out-of-range index
        // throws when ADatas is indexed.
        return (_idx != Empty) ? (MyAnimatorListSet[])ADatas[_idx][Animator_Data] : null;
    }

    /// <summary>
    /// Returns the bare controller name from column 1, for example "Pistol" for index 4, or an
    /// empty string for Empty.
    /// </summary>
    public static string getAnimatorController(int _idx)
    {
        return (_idx != Empty) ? (string)ADatas[_idx][Animator_Controller] : "";
    }

    /// <summary>
    /// Prefixes the controller name with "Controllers/", so index 22 gives
    /// "Controllers/Boss_01_M202A1". The concatenation converts the object cell to its string form.
    /// </summary>
    public static string getAnimatorControllerPath(int _idx)
    {
        return (_idx != Empty) ? "Controllers/" + ADatas[_idx][Animator_Controller] : "";
    }

    /// <summary>
    /// Builds the same path as the one-argument overload, but may append a suffix chosen by the
    /// exact model name.
    /// </summary>
    public static string getAnimatorControllerPath(int _idx, string model_name)
    {
        // Empty returns before ADatas is touched, whatever model_name is.
        if (_idx == Empty) return "";
        // ToString on the stored string returns the name unchanged. The suffix is then appended to
        // this local copy, and the ADatas cell is not modified.
        string controller = ADatas[_idx][Animator_Controller].ToString();

        // Only three model names match, compared exactly and case-sensitively. For example, index
        // 0 with "character_09" gives "Controllers/Assault_Bear". Any other name, including null,
        // leaves the name without a suffix.
        if (model_name == "character_09") controller += "_Bear";
        else if (model_name == "character_10") controller += "_Android";
        else if (model_name == "character_07") controller += "_Woman";

        // The prefix is added after the suffix, so the result is always "Controllers/" plus the
        // name plus an optional suffix.
        return "Controllers/" + controller;
    }

    /// <summary>
    /// Reads column 2. For index 6 this is 0.66, and for rows such as Hostage it is 0.
    /// </summary>
    public static float getTimeReload(int _idx)
    {
        // Unboxes the stored float directly, so the row must hold a float in this cell for the
        // cast to succeed.
        return (_idx != Empty) ? (float)ADatas[_idx][Reload_Time] : 0f;
    }

    /// <summary>
    /// Reads column 3. For index 8 this is 0.5, paired with the 2.5 that getTimeReload returns for
    /// the same row.
    /// </summary>
    public static float getTimeReloadMax(int _idx)
    {
        // Empty returns 0f, the same value stored in the rows that have no timings, so callers
        // cannot tell those two cases apart by this result alone.
        return (_idx != Empty) ? (float)ADatas[_idx][Reload_Time_Max] : 0f;
    }

    /// <summary>
    /// Reads column 4. For example, index 2 gives 1.2 and index 7 gives 0.34.
    /// </summary>
    public static float getTimeLoad(int _idx)
    {
        // Uses the same Empty guard and float unboxing as the reload getters.
        return (_idx != Empty) ? (float)ADatas[_idx][Load_Time] : 0f;
    }

    /// <summary>
    /// Reads column 5. Every row with timings stores a value here smaller than its column 4 value,
    /// for example 0.24 against 1.2.
    /// </summary>
    public static float getTimeLoadMax(int _idx)
    {
        // Returns 0f for Empty, as the other timing getters do.
        return (_idx != Empty) ? (float)ADatas[_idx][Load_Time_Max] : 0f;
    }

    /// <summary>
    /// Decides from the index alone and never reads ADatas, so it cannot throw. It returns false
    /// for Empty and for any index other than 12.
    /// </summary>
    public static bool getNoReloadWeapon(int _idx)
    {
        // Compares against the current value of the mutable M134 field rather than a fixed number.
        return (_idx == M134);
    }

    /// <summary>
    /// Like getNoReloadWeapon, it depends only on the index. It returns true for 12 and 8 and false
    /// for every other index, including Empty.
    /// </summary>
    public static bool getNoLoadWeapon(int _idx)
    {
        // Index 12 passes both this check and getNoReloadWeapon. Index 8 passes only this one.
        return (_idx == M134 || _idx == Mgl);
    }
}
