/*
 * Converts between widget-scale Lime vectors and Box2D vectors at 100 widget units per physics
 * unit. It also copies a Material's properties into a shape definition.
 */
using Lime;
using Box2DX.Common;
using Box2DX.Collision;

namespace MM6.Physics
{
	public static class Extensions
	{
		private const float const_Scale = 0.01f;
		private const float const_InvertScale = 100f;

		public static Vec2 Box2DVec2(this Vector2 value)
		{
			// For example, (250, 100) becomes (2.5, 1.0); LimeVector2 reverses this.
			return new Vec2(value.X, value.Y) * const_Scale;
		}
		
		public static Vector2 LimeVector2(this Vec2 value)
		{
			return new Vector2(value.X, value.Y) * const_InvertScale;
		}
		
		/// <summary>
		/// Copies density, friction, restitution and the sensor flag; the material's filterData is
		/// not applied here.
		/// </summary>
		public static void AssignMaterial(this ShapeDef value, Material material)
		{
			value.Density = material.density;
			value.Friction = material.friction;
			value.Restitution = material.restitution;
			value.IsSensor = material.isSensor;
		}
	}
}
