/*
 * Declares shared enums and small data structs that the rest of the game refers to: audio pick and
 * fade modes, random generator choices, tween trigger and direction settings, and slot machine
 * state and win totals. Nothing here holds behaviour; the types only name choices that other code
 * switches on or stores. Where members carry explicit numbers, those integers stay fixed when
 * members are reordered. The others take 0, 1, 2 and so on by position, so inserting a member in
 * the middle renumbers every later one.
 */
using UnityEngine;

/// <summary>
/// The type of an AudioPick subItem.
/// </summary>
public enum AudioSubItemType
{
	Clip, Item
}

/// <summary>
/// The play back mode for AudioPick subItems.
/// The default is <see cref="AudioPickSubItemMode.Disabled"/>.
/// </summary>
public enum AudioPickSubItemMode {
	/// <summary>
	/// Values are numbered by position, so Disabled is 0 and is what a zero-initialised field
	/// holds; RandomNotSameTwiceOddsEvens is 8.
	/// </summary>
	Disabled, Random, RandomNotSameTwice, Sequence, SequenceWithRandomStart, AllSimultaneously, TwoSimultaneously, StartLoopSequenceWithFirst, RandomNotSameTwiceOddsEvens
}

/// <summary>
/// Fade in out status of a sound.
/// </summary>
public enum FadeInOutStatus
{
	/// <summary>
	/// The sound will be in its volume fade in part
	/// </summary>
	In,
	/// <summary>
	/// The sound will be in its volume fade out part
	/// </summary>
	Out,
	/// <summary>
	/// The sound will be playing but not in fade in nor out
	/// </summary>
	InOut,
	/// <summary>
	/// The collision variants follow the three plain states and take the values 3 to 6.
	/// </summary>
	In_OutAfterCollision,
	InAfterCollision,
	OutAfterCollision,
	InOutAfterCollision
}

/// <summary>
/// Used for random computations, so that the sounds are different each time
/// </summary>
public enum pRNGs
{
	/// <summary>
	/// Uses the .NET System.Random class.
	/// </summary>
	RngNativeDotNet,
	/// <summary>
	/// Uses a Mersenne Twister generator.
	/// </summary>
	RngMersenneTwister,
	/// <summary>
	/// The PRNG for cryptography.
	/// </summary>
	RngCryptoServiceProvider
}

/// <summary>
/// A component that is registered by its base class type.
/// </summary>
public interface IRegisteredComponent
{
	System.Type GetRegisteredComponentBaseClassType();
}

#region Interface ISingletonMonoBehaviour

internal interface ISingletonMonoBehaviour
{
	bool isSingletonObject { get; }
}

#endregion

/// <summary>
/// The scatter sets type.
/// </summary>
public enum SetsType 
{
	normal, scatter
}

/// <summary>
/// The simulation space.
/// </summary>
public enum SimulationSpace {
	Local, World
}

/// <summary>
/// Direction in which the randomization should be allowed to take place.
/// </summary>
public enum RandomMoveCoordinates
{
	None, 
	/// <summary>
	/// x and y axes
	/// </summary>
	XY, 
	/// <summary>
	/// x and z axes
	/// </summary>
	XZ, 
	/// <summary>
	/// y and z axes
	/// </summary>
	YZ, 
	/// <summary>
	/// x y z
	/// </summary>
	XYZ
}

/// <summary>
/// The current status of playing the wins
/// </summary>
internal enum PlayingWinsState
{
	starting, playing, between, suspended
} 

namespace AnimationOrTween {
/// <summary>
/// The event that triggers an action.
/// </summary>
public enum Trigger
{
	/// <summary>
	/// Explicit values pin each trigger's integer, so OnDoubleClick stays 10 even if members are
	/// moved.
	/// </summary>
	OnClick = 0,
	OnHover = 1,
	OnPress = 2,
	OnHoverTrue = 3,
	OnHoverFalse = 4,
	OnPressTrue = 5,
	OnPressFalse = 6,
	OnActivate = 7,
	OnActivateTrue = 8,
	OnActivateFalse = 9,
	OnDoubleClick = 10,
	OnSelect = 11,
	OnSelectTrue = 12,
	OnSelectFalse = 13,
}

/// <summary>
/// Used by the TweenToggle.
/// </summary>
public enum DisableCondition
{
	/// <summary>
	/// These values share the -1, 0, 1 numbering of Direction, where Reverse is -1 and Forward is
	/// 1.
	/// </summary>
	DisableAfterReverse = -1,
	DoNotDisable = 0,
	DisableAfterForward = 1,
}

/// <summary>
/// Used by the TweenToggle.
/// </summary>
public enum EnableCondition
{
	DoNothing = 0,
	EnableThenPlay = 1,
	IgnoreDisabledState = 2,
}

/// <summary>
/// Determines the animation direction: forward or reverse. Toggle is automatic.
/// </summary>
public enum Direction
{
	Reverse = -1,
	Toggle = 0,
	Forward = 1,
}
} // namespace AnimationOrTween

/// <summary>
/// The Subitem of an instantiated SlotItem game object
/// </summary>
public struct SlotComponents
{
	/// <summary>
	/// Groups the four slot components so they can be passed around as one value; as a struct it is
	/// copied on assignment, but the references inside still point at the same components.
	/// </summary>
	public SlotCredits credits;
	public SlotWins wins;
	public SlotCompute compute;
	public SlotLines lines;
};

/// <summary>
/// All infos of the wins of all spin occurences (basically on spin button push) or free spin)
/// </summary>
public struct SlotWinSpin
{
	public int totalWon;
	public int totalWonAdjusted;
}

/// <summary>
/// the possible states of a slot machine
/// </summary>
/// <remarks>
/// ready 	= waiting for the user to click
///	spinning 	= spinning the reels
///	snapping 	= snapping the reels
///	playingwins = playing win lines, animating slot items and playing win sounds
/// </remarks>
public enum SlotState 
{
	/// <summary>
	/// Numbered by position, from ready = 0 to dirty = 4.
	/// </summary>
	ready, spinning, snapping, playingwins, dirty
}
