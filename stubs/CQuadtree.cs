/*
 * Stand-in for the quadtree asset's node class that TNeighbor names: empty, since no terrain is
 * built and nothing calls a member of it.
 */
public class CQuadtree
{
}
