/*
 * Declares the enums and one frame struct that configure particle effects: event kinds, render and
 * sprite types, emitters, directions, UV and colour animation, affectors and bombs. Most members
 * carry explicit values, which keeps their integers stable if members move; the unnumbered ones
 * take 0, 1, 2 by position.
 */
namespace Xft
{

	public enum XftEventType
	{
	    CameraShake = 0,
	    Sound = 1,
	    Light = 2,
	    CameraRadialBlur = 3,
	    CameraGlow = 4,
	    CameraRadialBlurMask = 5,
	    CameraColorInverse = 6,
	    TimeScale = 7,
	}

	public enum XCameraShakeType
	{
	    Spring = 0,
	    Curve = 1,
	}

	/// <summary>
	/// Folds the camera effects of XftEventType into CameraEffect, so equal integers mean different
	/// events across the two enums. For example, 3 is CameraRadialBlur in XftEventType but
	/// CameraEffect here, and TimeScale is 7 there but 4 here.
	/// </summary>
	public enum XEventType
	{
	    CameraShake = 0,
	    Sound = 1,
	    Light = 2,
	    CameraEffect = 3,
	    TimeScale = 4,
	}

	public enum RENDER_TYPE
	{
	    Sprite = 0,
	    RibbonTrail = 1,
	    Cone = 2,
	    CustomMesh = 3,
	    Rope = 4,
	    SphericalBillboard = 5,
	    SplineTrail = 6,
	}

	public enum STYPE
	{
	    BILLBOARD = 0,
	    BILLBOARD_SELF = 1,
	    XY = 2,
	    BILLBOARD_Y = 3,
	}

	public enum ORIPOINT
	{
	    CENTER = 0,
	    LEFT_UP = 1,
	    LEFT_BOTTOM = 2,
	    RIGHT_BOTTOM = 3,
	    RIGHT_UP = 4,
	    BOTTOM_CENTER = 5,
	    TOP_CENTER = 6,
	    LEFT_CENTER = 7,
	    RIGHT_CENTER = 8,
	}


	//Emit
	public enum EMITTYPE
	{
	    POINT = 0,
	    BOX = 1,
	    SPHERE = 2,
	    CIRCLE = 3,
	    LINE=4,
	    Mesh = 5,
	    Spline = 6,
	}

	public enum MESHEMIT_TYPE
	{
	    /// <summary>
	    /// Unnumbered, so ByVertex is 0 and ByTriangle is 1; the same holds for the next two enums.
	    /// </summary>
	    ByVertex,ByTriangle
    }

	public enum EEmitWay
	{
		ByRate,ByDistance,ByCurve
	}

	public enum EEmitSplinePos
	{
		StartPoint,Random,Uniformly
	}


	//Direction
	public enum DIRECTION_TYPE
	{
	    Planar = 0,
	    Cone = 1,
	    Sphere = 2,
	    Cylindrical = 3,
	    Spline = 4,
	}


	//UV
	public enum UVTYPE
	{
	    None = 0,
	    TextureSheetAnimation = 1,
	    UVScroll = 2,
	    UVScale = 3,
	}

	public enum UV_STRETCH
	{
	    Vertical,Horizontal
	}

	public enum WRAP_TYPE
	{
	    CLAMP = 0,
	    LOOP = 1,
	    REVERSE = 2,
	};

	//color
	public enum COLOR_CHANGE_TYPE
	{
	    Constant = 0,
	    Gradient = 1,
	}

	/// <summary>
	/// Shares CLAMP, LOOP and REVERSE as 0 to 2 with WRAP_TYPE and adds CURVE as 3.
	/// </summary>
	public enum COLOR_GRADUAL_TYPE
	{
	    CLAMP = 0,
	    LOOP = 1,
	    REVERSE = 2,
		CURVE=3
	}

	public enum GAFTTYPE
	{
	    Planar = 0,
	    Spherical = 1,
	}

	public enum MAGTYPE
	{
	    Fixed = 0,
	    Curve_OBSOLETE = 1,
	    Curve01 = 2,
	}

	public enum RSTYPE
	{
	    NONE = 0,
	    SIMPLE = 1,
	    CURVE = 2,
	    CURVE01 = 3,
	    RANDOM = 4,
	}

	//Collision
	public enum COLLITION_TYPE
	{
	    Sphere = 0,
	    CollisionLayer = 1,
	    Plane = 2,
	}

	public enum AFFECTORTYPE
	{
	    RotateAffector = 0,
	    UVAffector = 1,
	    UVRotAffector = 2,
	    ScaleAffector = 3,
	    ColorAffector = 4,
	    GravityAffector = 5,
	    BombAffector = 6,
	    AirFieldAffector = 7,
	    JetAffector = 8,
	    VortexAffector = 9,
	    TurbulenceAffector = 10,
	    DragAffector = 11,
	    SineAffector = 12,
	    UVScaleAffector = 13,
	}

	//Bomb
	public enum BOMBTYPE
	{
	    Planar = 0,
	    Spherical = 1,
	    Cylindrical = 2,
	}

	public enum BOMBDECAYTYPE
	{
	    None = 0,
	    Linear = 1,
	    Exponential = 2,
	}

	/// <summary>
	/// The ushort fields limit each coordinate and size to the range 0 through 65535.
	/// </summary>
	public struct EanFrame
	{
	    public ushort X;
	    public ushort Y;
	    public ushort Width;
	    public ushort Height;
	}
}
