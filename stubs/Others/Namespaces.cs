// Stand-ins for the Orange, Yuzu, Yuki and Ninja libraries, which the game names only in using directives.
namespace Orange { public static class OrangeNamespace { } }
namespace Yuzu { public static class YuzuNamespace { } }
namespace Yuki { public static class YukiNamespace { } }
namespace Ninja { public static class NinjaNamespace { } }
