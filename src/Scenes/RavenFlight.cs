/*
 * Loads the Shell/RavenFlight scene and binds five named children to typed wrappers: three raven
 * frames with "Start" animations and two splines. Every wrapper holds the child widget it was
 * given, so It, Visible and RunAnimation calls act directly on the live scene nodes.
 */
namespace MM6.Scenes
{
	public class RavenFlight : ParsedWidget
	{
		public Lime.Frame It { get { return (Lime.Frame)Widget; } }
		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public RavenFlight()
		{
			// Widget must be assigned before the children are looked up, because each lookup
			// indexes into it by id.
			Widget = new Lime.Frame("Shell/RavenFlight.scene");
			_RavenFlyBack = new RavenFlyBack(Widget["@RavenFlyBack"]);
			_RavenFlyAway = new RavenFlyAway(Widget["@RavenFlyAway"]);
			_RavenFlyNear = new RavenFlyNear(Widget["@RavenFlyNear"]);
			_FlyAwaySpline = new FlyAwaySpline(Widget["@FlyAwaySpline"]);
			_FlyNearSpline = new FlyNearSpline(Widget["@FlyNearSpline"]);
		}
		/// <summary>
		/// Bound once in the constructor; readonly, so it always points at the child found at load
		/// time.
		/// </summary>
		public readonly RavenFlyBack _RavenFlyBack;
		public class RavenFlyBack : ParsedWidget
		{
			public Lime.Frame It { get { return (Lime.Frame)Widget; } }
			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public RavenFlyBack(Lime.Widget widget)
			{
				Widget = widget;
			}
			public Lime.Frame RunAnimationStart()
			{
				Widget.RunAnimation("Start");
				return (Lime.Frame)Widget;
			}
			public Lime.Frame RunAnimationHide()
			{
				Widget.RunAnimation("Hide");
				return (Lime.Frame)Widget;
			}
		}
		public readonly RavenFlyAway _RavenFlyAway;
		public class RavenFlyAway : ParsedWidget
		{
			public Lime.Frame It { get { return (Lime.Frame)Widget; } }
			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public RavenFlyAway(Lime.Widget widget)
			{
				Widget = widget;
			}
			public Lime.Frame RunAnimationStart()
			{
				Widget.RunAnimation("Start");
				return (Lime.Frame)Widget;
			}
		}
		public readonly RavenFlyNear _RavenFlyNear;
		public class RavenFlyNear : ParsedWidget
		{
			public Lime.Frame It { get { return (Lime.Frame)Widget; } }
			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public RavenFlyNear(Lime.Widget widget)
			{
				Widget = widget;
			}
			public Lime.Frame RunAnimationStart()
			{
				Widget.RunAnimation("Start");
				return (Lime.Frame)Widget;
			}
		}
		public readonly FlyAwaySpline _FlyAwaySpline;
		/// <summary>
		/// It casts to Lime.Spline, so it throws InvalidCastException if the scene node under that
		/// id has another type.
		/// </summary>
		public class FlyAwaySpline : ParsedWidget
		{
			public Lime.Spline It { get { return (Lime.Spline)Widget; } }
			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public FlyAwaySpline(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		public readonly FlyNearSpline _FlyNearSpline;
		public class FlyNearSpline : ParsedWidget
		{
			public Lime.Spline It { get { return (Lime.Spline)Widget; } }
			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public FlyNearSpline(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		/// <summary>
		/// These strings must match the ones passed to the indexer in the constructor.
		/// </summary>
		public static class Ids
		{
			public const string RavenFlyBack = "@RavenFlyBack";
			public const string RavenFlyAway = "@RavenFlyAway";
			public const string RavenFlyNear = "@RavenFlyNear";
			public const string FlyAwaySpline = "@FlyAwaySpline";
			public const string FlyNearSpline = "@FlyNearSpline";
		}
	}
}
