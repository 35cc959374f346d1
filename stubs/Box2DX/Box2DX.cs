// Stand-in for the Box2DX physics engine: bodies move under gravity with their velocities, overlapping shapes are pushed apart and the impulse goes to the contact listener.
using System;
using System.Collections.Generic;
using Box2DX.Common;
using Box2DX.Collision;
using Box2DX.Dynamics;

namespace Box2DX.Common
{
	public struct Vec2
	{
		public static readonly Vec2 Zero = new Vec2(0, 0);

		public float X;
		public float Y;

		public Vec2(float x, float y)
		{
			X = x;
			Y = y;
		}

		public float Length()
		{
			return (float)Math.Sqrt(X * X + Y * Y);
		}

		public void Normalize()
		{
			float length = Length();
			if (length > 0) {
				X /= length;
				Y /= length;
			}
		}

		public static Vec2 operator *(Vec2 a, float s)
		{
			return new Vec2(a.X * s, a.Y * s);
		}

		public static Vec2 operator +(Vec2 a, Vec2 b)
		{
			return new Vec2(a.X + b.X, a.Y + b.Y);
		}

		public static Vec2 operator -(Vec2 a, Vec2 b)
		{
			return new Vec2(a.X - b.X, a.Y - b.Y);
		}
	}
}

namespace Box2DX.Collision
{
	public struct AABB
	{
		public Vec2 LowerBound;
		public Vec2 UpperBound;
	}

	public enum ShapeType
	{
		CircleShape,
		PolygonShape
	}

	public class FilterData
	{
		public ushort CategoryBits;
		public ushort MaskBits;
		public short GroupIndex;
	}

	public class ShapeDef
	{
		public ShapeType Type;
		public float Density;
		public float Friction;
		public float Restitution;
		public bool IsSensor;
	}

	public class PolygonDef : ShapeDef
	{
		internal Vec2 HalfSize;

		public void SetAsBox(float hx, float hy)
		{
			HalfSize = new Vec2(hx, hy);
		}
	}

	public class CircleDef : ShapeDef
	{
		public float Radius;
	}

	/// <summary>
	/// A box (half sizes) or a circle (radius) centred on its body; the def's values are copied.
	/// </summary>
	public class Shape
	{
		internal readonly Body Body;
		internal readonly bool IsCircle;
		internal readonly float Radius;
		internal readonly Vec2 HalfSize;
		internal readonly float Restitution;
		internal readonly bool IsSensor;
		internal readonly float Mass;
		internal readonly float Inertia;

		internal Shape(Body body, ShapeDef def)
		{
			Body = body;
			Restitution = def.Restitution;
			IsSensor = def.IsSensor;
			var circle = def as CircleDef;
			IsCircle = circle != null;
			if (IsCircle) {
				Radius = circle.Radius;
				Mass = def.Density * (float)Math.PI * Radius * Radius;
				Inertia = Mass * Radius * Radius / 2;
			} else {
				HalfSize = ((PolygonDef)def).HalfSize;
				Mass = def.Density * 4 * HalfSize.X * HalfSize.Y;
				Inertia = Mass * (HalfSize.X * HalfSize.X + HalfSize.Y * HalfSize.Y) / 3;
			}
		}

		public Body GetBody()
		{
			return Body;
		}

		/// <summary>
		/// Half sizes of the world-aligned box around the shape.
		/// </summary>
		internal Vec2 Extent()
		{
			if (IsCircle) {
				return new Vec2(Radius, Radius);
			}
			float c = Math.Abs((float)Math.Cos(Body.angle)), s = Math.Abs((float)Math.Sin(Body.angle));
			return new Vec2(c * HalfSize.X + s * HalfSize.Y, s * HalfSize.X + c * HalfSize.Y);
		}
	}

	public class ContactPoint
	{
	}

	public class ContactResult
	{
		public Shape Shape1;
		public Shape Shape2;
		public float NormalImpulse;
	}
}

namespace Box2DX.Dynamics
{
	public class ContactListener
	{
		public virtual void Add(ContactPoint point) { }
		public virtual void Persist(ContactPoint point) { }
		public virtual void Remove(ContactPoint point) { }
		public virtual void Result(ContactResult result) { }
	}

	public class BodyDef
	{
		public Vec2 Position;
	}

	/// <summary>
	/// A body without mass (no shapes, or density 0) is static and never moves.
	/// </summary>
	public class Body
	{
		internal Vec2 position;
		internal float angle;
		internal Vec2 velocity;
		internal float angularVelocity;
		internal float invMass;
		internal float invInertia;
		internal readonly List<Shape> shapes = new List<Shape>();
		object userData;

		internal Body(BodyDef def)
		{
			position = def.Position;
		}

		public Vec2 GetPosition()
		{
			return position;
		}

		public float GetAngle()
		{
			return angle;
		}

		public void SetXForm(Vec2 position, float angle)
		{
			this.position = position;
			this.angle = angle;
		}

		public Vec2 GetLinearVelocity()
		{
			return velocity;
		}

		public void SetLinearVelocity(Vec2 v)
		{
			velocity = v;
		}

		/// <summary>
		/// An impulse at a point away from the centre also changes the spin.
		/// </summary>
		public void ApplyImpulse(Vec2 impulse, Vec2 point)
		{
			velocity += impulse * invMass;
			Vec2 r = point - position;
			angularVelocity += invInertia * (r.X * impulse.Y - r.Y * impulse.X);
		}

		public Shape CreateShape(ShapeDef def)
		{
			var shape = new Shape(this, def);
			shapes.Add(shape);
			return shape;
		}

		public void DestroyShape(Shape shape)
		{
			shapes.Remove(shape);
		}

		public Shape GetShapeList()
		{
			return shapes.Count > 0 ? shapes[0] : null;
		}

		public void SetMassFromShapes()
		{
			float mass = 0, inertia = 0;
			foreach (var shape in shapes) {
				mass += shape.Mass;
				inertia += shape.Inertia;
			}
			invMass = mass > 0 ? 1 / mass : 0;
			invInertia = inertia > 0 ? 1 / inertia : 0;
		}

		public object GetUserData()
		{
			return userData;
		}

		public void SetUserData(object data)
		{
			userData = data;
		}
	}

	public class World
	{
		readonly Vec2 gravity;
		readonly List<Body> bodies = new List<Body>();
		ContactListener listener;

		public World(AABB worldAABB, Vec2 gravity, bool doSleep)
		{
			this.gravity = gravity;
		}

		public Body CreateBody(BodyDef def)
		{
			var body = new Body(def);
			bodies.Add(body);
			return body;
		}

		public void DestroyBody(Body body)
		{
			bodies.Remove(body);
		}

		public void SetContactListener(ContactListener listener)
		{
			this.listener = listener;
		}

		/// <summary>
		/// Explicit integration of the bodies with mass, then one pass over every pair of shapes.
		/// </summary>
		public void Step(float dt, int velocityIterations, int positionIterations)
		{
			foreach (var body in bodies) {
				if (body.invMass == 0) {
					continue;
				}
				body.velocity += gravity * dt;
				body.position += body.velocity * dt;
				body.angle += body.angularVelocity * dt;
			}
			for (int i = 0; i < bodies.Count; i++) {
				for (int j = i + 1; j < bodies.Count; j++) {
					foreach (var a in bodies[i].shapes) {
						foreach (var b in bodies[j].shapes) {
							Collide(a, b);
						}
					}
				}
			}
		}

		/// <summary>
		/// Two circles meet along the line between their centres; anything else as the boxes around
		/// the shapes, along the axis of least overlap. Overlapping bodies are moved apart, their
		/// approach speed is taken away by an impulse (with the larger restitution), and the listener
		/// gets the impulse. Sensors don't collide.
		/// </summary>
		void Collide(Shape a, Shape b)
		{
			Body p = a.Body, q = b.Body;
			float invMass = p.invMass + q.invMass;
			if (invMass == 0 || a.IsSensor || b.IsSensor) {
				return;
			}
			Vec2 d = q.position - p.position;
			Vec2 normal;
			float depth;
			if (a.IsCircle && b.IsCircle) {
				float distance = d.Length();
				depth = a.Radius + b.Radius - distance;
				normal = distance > 0 ? d * (1 / distance) : new Vec2(1, 0);
			} else {
				Vec2 ea = a.Extent(), eb = b.Extent();
				float dx = ea.X + eb.X - Math.Abs(d.X), dy = ea.Y + eb.Y - Math.Abs(d.Y);
				depth = Math.Min(dx, dy);
				normal = dx < dy ? new Vec2(d.X < 0 ? -1 : 1, 0) : new Vec2(0, d.Y < 0 ? -1 : 1);
			}
			if (depth <= 0) {
				return;
			}
			p.position -= normal * (depth * p.invMass / invMass);
			q.position += normal * (depth * q.invMass / invMass);
			Vec2 v = q.velocity - p.velocity;
			float approach = -(v.X * normal.X + v.Y * normal.Y);
			float impulse = approach > 0 ? (1 + Math.Max(a.Restitution, b.Restitution)) * approach / invMass : 0;
			p.velocity -= normal * (impulse * p.invMass);
			q.velocity += normal * (impulse * q.invMass);
			if (listener != null) {
				listener.Result(new ContactResult { Shape1 = a, Shape2 = b, NormalImpulse = impulse });
			}
		}
	}
}
