/*
 * Wraps a Box2DX body and its shape definition for a game widget, converting vectors through the
 * ×0.01 scale in Extensions. Widget, b2Body and b2Shape must be assigned before any member is
 * used.
 */
using System;
using Lime;
using Box2DX.Common;
using Box2DX.Collision;
using Box2DX.Dynamics;
using ProtoBuf;

namespace MM6.Physics
{
	public class Body
	{
		public Widget Widget;

		internal Box2DX.Dynamics.Body b2Body;
		internal ShapeDef b2Shape;
		
		public bool IsMoving
		{
			// The threshold is in physics units, so 0.01 corresponds to 1 in widget units.
			get { return b2Body.GetLinearVelocity().Length() > 0.01f; }
		}

		public void ApplyImpulse(Vector2 impulse)
		{
			// The impulse is applied at the widget's position, so it only has a rotational effect
			// if that differs from the body's centre of mass.
			b2Body.ApplyImpulse(impulse.Box2DVec2(), Widget.Position.Box2DVec2());
		}
		
		/// <summary>
		/// Lowers speed by value while keeping direction: speed 5 with value 2 becomes 3; speed 1.5
		/// with value 2 stops.
		/// </summary>
		public void LinearSpeedBrake(float value)
		{
			Vec2 v = b2Body.GetLinearVelocity();
			float speed = v.Length();
			if (speed < value)
			{
				b2Body.SetLinearVelocity(Vec2.Zero);
			}
			else
			{
				v.Normalize();
				b2Body.SetLinearVelocity(v * (speed - value));
			}
		}
		
		public Vector2 GetLinearVelocity()
		{
			var v = b2Body.GetLinearVelocity();
			return new Vector2(v.X, v.Y);
		}
		
		public void SetPosition(Vector2 position)
		{
			// Keeps the current angle. The widget comes from the body's user data, which must be a
			// Widget.
			b2Body.SetXForm(position.Box2DVec2(), b2Body.GetAngle());
			var widget = (Widget)b2Body.GetUserData();
			widget.Position = position;
		}
		
		/// <summary>
		/// Removes every shape and recreates one from b2Shape with the new sensor flag, then
		/// recomputes mass from the new shape.
		/// </summary>
		public void SetSensor(bool value)
		{
			while (b2Body.GetShapeList() != null)
			{
				b2Body.DestroyShape(b2Body.GetShapeList());
			}
			b2Shape.IsSensor = value;
			b2Body.CreateShape(b2Shape);
			b2Body.SetMassFromShapes();
		}
	}
}
