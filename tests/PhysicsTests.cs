/*
 * Drives PhysicsWorld directly: each test gets a world from NewWorld, binds bodies to Frame
 * widgets, then checks that updates, impulses, brakes, kills and sensors show in widget positions
 * or body velocities.
 */
using Lime;
using MM6.Physics;
using Xunit;

namespace MM6.Tests
{
	// Nothing in the game creates a PhysicsWorld, so these call src/Physics as a caller would.
	public class PhysicsTests
	{
		static readonly Material Solid = new Material(0, 1, 0.5f, 0, false);

		static PhysicsWorld NewWorld()
		{
			return new PhysicsWorld(new Vector2(0, 1000), new Vector2(-1000, -1000), new Vector2(3000, 3000));
		}

		[Fact]
		public void WidgetFallsWithItsBodyKeepingItsRotation()
		{
			var world = NewWorld();
			var widget = new Frame { Position = new Vector2(200, 100), Size = new Vector2(50, 50), Rotation = 30 };
			var body = world.CreateBox(widget, Solid);
			// Only Y changes: the body falls straight down, so X stays 200 and the rotation stays
			// 30.
			world.Update(0.5f);
			Assert.True(body.IsMoving);
			Assert.Equal(200, widget.X, 3);
			Assert.InRange(widget.Y, 200, 250);
			Assert.Equal(30, widget.Rotation, 3);
		}

		[Fact]
		public void UpdateStepsTwentyMillisecondsAtATimeAndCarriesTheRest()
		{
			var world = NewWorld();
			var body = world.CreateCircle(new Frame { Size = new Vector2(40, 40) }, Solid);
			// 0.01 s is under one 20 ms step, so no step runs yet and the time is kept.
			world.Update(0.01f);
			Assert.Equal(0, body.GetLinearVelocity().Y);
			// 0.05 s with the 0.01 s kept: two steps of 0.2 units a second each, then 0.015 s more makes a third.
			world.Update(0.04f);
			Assert.Equal(0.4f, body.GetLinearVelocity().Y, 3);
			// 0.01 s was left after the two steps, so 0.025 s makes one step, leaving 0.005 s.
			world.Update(0.015f);
			Assert.Equal(0.6f, body.GetLinearVelocity().Y, 3);
		}

		[Fact]
		public void BodyIsBrakedMovedAndKilled()
		{
			var world = NewWorld();
			var widget = new Frame { Size = new Vector2(50, 50) };
			var body = world.CreateBox(widget, Solid);
			body.ApplyImpulse(new Vector2(75, 0));
			Assert.Equal(3, body.GetLinearVelocity().X, 3);
			// Each brake takes 2 off the speed: 3 becomes 1, and the second brake stops the body
			// instead of reversing it.
			body.LinearSpeedBrake(2);
			Assert.Equal(1, body.GetLinearVelocity().X, 3);
			body.LinearSpeedBrake(2);
			Assert.False(body.IsMoving);
			body.SetPosition(new Vector2(500, 600));
			Assert.Equal(new Vector2(500, 600), widget.Position);
			world.KillBody(body);
			// The killed body no longer moves the widget, so a whole second of updates leaves it
			// where SetPosition put it.
			world.Update(1);
			Assert.Equal(new Vector2(500, 600), widget.Position);
		}

		[Fact]
		public void SensorFallsThroughWhatStopsASolidBody()
		{
			var world = NewWorld();
			// A wide box at y 300 serves as the floor: the solid box comes to rest on it, the
			// sensor falls through.
			world.CreateBox(new Frame { Position = new Vector2(0, 300), Size = new Vector2(2000, 100) }, new Material(0, 0, 0.5f, 0, false));
			var solid = new Frame { Position = new Vector2(0, 0), Size = new Vector2(50, 50) };
			var sensor = new Frame { Position = new Vector2(100, 0), Size = new Vector2(50, 50) };
			world.CreateBox(solid, Solid);
			world.CreateBox(sensor, Solid).SetSensor(true);
			world.Update(2);
			Assert.InRange(solid.Y, 200, 230);
			Assert.True(sensor.Y > 400);
		}
	}
}
