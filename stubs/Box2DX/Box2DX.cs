// Stand-in for the Box2DX physics engine.
namespace Box2DX.Common { public struct Vec2 { } }
namespace Box2DX.Collision { public class ShapeDef { } public enum ShapeType { } public class FilterData { } public class ContactPoint { } public class ContactResult { } }
namespace Box2DX.Dynamics { using Box2DX.Collision; public class World { } public class Body { } public class ContactListener { public virtual void Add(ContactPoint point) { } public virtual void Persist(ContactPoint point) { } public virtual void Remove(ContactPoint point) { } public virtual void Result(ContactResult result) { } } }
