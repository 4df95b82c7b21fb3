// Stand-in for the A* Pathfinding Project's bundled JsonFx serializer: the game's scripts only name its
// namespace in a using line, so an empty namespace is all there is. Own code.
namespace Pathfinding.Serialization.JsonFx
{
}
