/*
 * A Box2D contact listener that ignores contact add, persist and remove events. It plays a sound
 * only for solved contacts whose normal impulse exceeds 1.
 */
using Lime;
using Box2DX.Dynamics;
using Box2DX.Collision;

namespace MM6.Physics
{
	public class CollisionListener : ContactListener
	{
		public CollisionListener() : base()
		{

		}

		public override void Add(ContactPoint point)
		{

		}

		public override void Persist(ContactPoint point)
		{

		}

		public override void Remove(ContactPoint point)
		{

		}

		public override void Result(ContactResult point)
		{
			if (point.NormalImpulse > 1.0f)
			{
				// && binds tighter than ||, so each side checks its own shape's body. A "Heavy"
				// tag on either widget picks the heavy sound; user data must be a Widget.
				if (point.Shape1.GetBody() != null && ((Widget)point.Shape1.GetBody().GetUserData()).Tag == "Heavy" ||
					point.Shape2.GetBody() != null && ((Widget)point.Shape2.GetBody().GetUserData()).Tag == "Heavy")
				{
					The.SoundManager.PlaySound("ArmouredCurling");
				}
				else
				{
					// The value from RandomInt plus one is appended to choose a sound variant
					// name.
					The.SoundManager.PlaySound(string.Format("MonsterCollide{0}", Mathf.RandomInt(2) + 1));
				}
			}
		}
	}
}
