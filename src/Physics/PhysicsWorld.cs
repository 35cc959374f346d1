/*
 * Runs a Box2D world and keeps Lime widgets in step with its bodies. CreateBox and CreateCircle
 * size a shape from a widget, and CreateBody places it at the widget's position and rotation and
 * registers it in the bodies list. Update advances the simulation in fixed steps and writes each
 * registered body's pose back to its widget. KillBody unregisters a body and destroys it.
 */
using System;
using System.Collections.Generic;
using Box2DX.Collision;
using Box2DX.Common;
using Box2DX.Dynamics;
using Lime;
using World = Box2DX.Dynamics.World;

namespace MM6.Physics
{
	public class PhysicsWorld
	{
		public const float ScaleFactor = 100;

		World world;
		float time;
		CollisionListener listener;
		List<Box2DX.Dynamics.Body> bodies = new List<Box2DX.Dynamics.Body>();

		public PhysicsWorld(Vector2 gravity, Vector2 worldLeftTop, Vector2 worldRightBottom)
		{
			AABB worldAABB = new AABB();
			worldAABB.LowerBound = worldLeftTop.Box2DVec2();
			worldAABB.UpperBound = worldRightBottom.Box2DVec2();
			world = new World(worldAABB, gravity.Box2DVec2(), false);
			listener = new CollisionListener();
			world.SetContactListener(listener);
			time = 0;
		}

		public void Update(float delta)
		{
			// Leftover time carries over between calls. For example, a delta of 0.05 runs two 0.02
			// steps and keeps 0.01. The test is strict, so an accumulated 0.02 exactly waits for
			// the next call. The 8 and 3 are Box2D's velocity and position iteration counts.
			time += delta;
			const float timeStep = 0.02f;
			while (time > timeStep) {
				world.Step(timeStep, 8, 3);
				time -= timeStep;
			}
			foreach (var body in bodies) {
				// The cast holds because CreateBody stores the owning widget as user data. Box2D
				// reports angles in radians, so they are turned into degrees for the widget.
				var widget = (Widget)body.GetUserData();
				var position = body.GetPosition();
				widget.Position = position.LimeVector2();
				widget.Rotation = body.GetAngle() * Mathf.RadToDeg;
			}
		}

		public void KillBody(Body body)
		{
			// The body leaves the list before it is destroyed, so Update never reads a destroyed
			// body.
			bodies.Remove(body.b2Body);
			world.DestroyBody(body.b2Body);
		}

		public Body CreateBox(Widget widget, Material material)
		{
			var poly = new PolygonDef();
			poly.Type = Box2DX.Collision.ShapeType.PolygonShape;
			// SetAsBox takes half-extents in world units. A 200x100 widget gives 1 by 0.5. Widget
			// scale is not applied here.
			Vector2 v = widget.Size / ScaleFactor / 2;
			poly.SetAsBox(v.X, v.Y);
			poly.AssignMaterial(material);
			return CreateBody(widget, poly);
		}

		public Body CreateCircle(Widget widget, Material material)
		{
			var circle = new CircleDef();
			circle.Type = Box2DX.Collision.ShapeType.CircleShape;
			// Only the width and the absolute X scale count. A width of 80 with a scale of -1.5
			// gives 80*1.5/100/2 = 0.6.
			circle.Radius = widget.Size.X * System.Math.Abs(widget.Scale.X) / ScaleFactor / 2;
			circle.AssignMaterial(material);
			return CreateBody(widget, circle);
		}

		private Body CreateBody(Widget widget, ShapeDef shapeDef)
		{
			var bodyDef = new BodyDef();
			bodyDef.Position = widget.Position.Box2DVec2();
			var body = world.CreateBody(bodyDef);
			body.CreateShape(shapeDef);
			// Mass can only come from the shapes once the shape is attached.
			body.SetMassFromShapes();
			body.SetUserData(widget);
			bodies.Add(body);
			float rad = widget.Rotation * Mathf.DegToRad;
			// BodyDef gets only a position, so the widget's rotation is applied afterwards in
			// radians.
			body.SetXForm(bodyDef.Position, rad);
			var resultBody = new Body {
				 Widget = widget,
				 b2Body = body, 
				 b2Shape = shapeDef
			};
			return resultBody;
		}
	}
}
