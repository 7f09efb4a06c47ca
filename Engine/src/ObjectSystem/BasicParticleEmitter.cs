using Engine;
using Engine.Math;
using Engine.Graphics;
using Engine.FileSystem;

namespace Engine.ObjectSystem
{
}
