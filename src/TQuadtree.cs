/*
 * Declares quality levels for patches and normals, four neighbor directions, and a record for a
 * neighbor link.
 */
using UnityEngine;

public enum en_PatchQuality {
	Minimum,
	Low,
	Standard,
	High,
	Maximum
}

public enum en_NormalQuality {
	Minimum,
	Low,
	Standard,
	High,
	Maximum
}

public enum en_NeighborDirection {
	NB_Top, NB_Right, NB_Bottom, NB_Left
};

public struct TNeighbor {
	public CQuadtree node;
	public en_NeighborDirection directionThere;
	public bool isFixed;
}
