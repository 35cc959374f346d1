/*
 * Holds the physical properties that AssignMaterial copies into a shape definition, plus collision
 * filter data.
 */
using Box2DX.Dynamics;
using Box2DX.Collision;

namespace MM6.Physics
{
    public class Material
    {
        internal float density;
        internal float friction;
        internal float restitution;
        internal bool isSensor;
        internal FilterData filterData;

        public Material(short groupIndex, float density, float friction, float restitution, bool isSensor)
        {
            this.density = density;
            this.friction = friction;
            this.restitution = restitution;
            this.isSensor = isSensor;

            filterData = new FilterData();
            // Category 1 with a full mask collides with every category. In Box2D, a shared
            // positive groupIndex forces collision and a shared negative one prevents it.
            filterData.MaskBits = 0xffff;
            filterData.CategoryBits = 0x0001;
            filterData.GroupIndex = groupIndex;
        }
    }
}
