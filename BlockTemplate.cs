/*
 * One inspector-editable block entry for BlockManager, holding its kind, shape, x position,
 * height, z rotation in degrees, and a timer that SpawnBlocks reads only for GoBoom entries.
 */
using System;
using UnityEngine;

[Serializable]
public class BlockTemplate{
	public BlockTemplate.BlockType blockType = BlockType.Zombie;
	 public enum BlockType {
	  Zombie,
	  Brain,
	  Static,
	  GoBoom,
	  Crate,
	  IceBlock,
	  RocketBlock,
	  Fading,
	  Other,
	}
	public BlockTemplate.ShapeType shapeType = ShapeType.SmallSquare;
	 public enum ShapeType {
	  SmallSquare,
	  BigSquare,
	  Rectangle,
	  RectangleLonger,
	  RectangleLongest,
	  Triangle,
	  LShape,
	}
	public float onFloor = 1;
	public float rowPosition;
	public float blockRotation;
	/// <summary>
	/// Copied to blockRules.goBoomTimer at spawn.
	/// </summary>
	public int boomTimer = 10;
}
