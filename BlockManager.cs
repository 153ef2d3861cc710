/*
 * Builds a level at startup from an inspector-edited list of BlockTemplate entries, turning each
 * entry into a prefab instance chosen by its block kind and shape. Start runs SpawnBlocks first
 * and only afterward sets the scene-wide 2D gravity. Every spawned object takes its x from
 * rowPosition and its y from onFloor, with z at 0, and is rotated blockRotation degrees about the
 * z axis. The prefab fields are plain inspector slots, and each is read only inside its own type
 * and shape branch.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BlockManager : MonoBehaviour{
	/// <summary>
	/// Level layout, read in array order. It must be assigned; an empty array spawns nothing, and
	/// an entry whose kind and shape have no matching branch is skipped without notice.
	/// </summary>
	public BlockTemplate[] blocks;
	/// <summary>
	/// Brain prefabs, one for each ShapeType from SmallSquare through LShape, used only when an
	/// entry's blockType is Brain.
	/// </summary>
	public GameObject smallBrainSquare;
	public GameObject bigBrainSquare;
	public GameObject rectangleBrain;
	public GameObject rectangleBrainLonger;
	public GameObject rectangleBrainLongest;
	public GameObject triangleBrain;
	public GameObject LshapeBrain;
	/// <summary>
	/// Zombie prefabs for the same seven shapes as the brain set, chosen when blockType is Zombie.
	/// </summary>
	public GameObject smallZombieSquare;
	public GameObject bigZombieSquare;
	public GameObject rectangleZombie;
	public GameObject rectangleZombieLonger;
	public GameObject rectangleZombieLongest;
	public GameObject triangleZombie;
	public GameObject LshapeZombie;
	/// <summary>
	/// Single prefabs for GoBoom, RocketBlock and IceBlock; these kinds ignore shapeType entirely.
	/// </summary>
	public GameObject goBoom;
	public GameObject rocketBlock;
	public GameObject iceBlock;
	/// <summary>
	/// Static prefabs for all seven shapes.
	/// </summary>
	public GameObject smallStaticSquare;
	public GameObject bigStaticSquare;
	public GameObject rectangleStatic;
	public GameObject rectangleStaticLonger;
	public GameObject rectangleStaticLongest;
	public GameObject triangleStatic;
	public GameObject LshapeStatic;
	/// <summary>
	/// Crate prefabs cover only five shapes, so a Crate entry with Triangle or LShape produces no
	/// object.
	/// </summary>
	public GameObject smallCrateSquare;
	public GameObject bigCrateSquare;
	public GameObject rectangleCrate;
	public GameObject rectangleCrateLonger;
	public GameObject rectangleCrateLongest;
	/// <summary>
	/// Fading prefabs for all seven shapes.
	/// </summary>
	public GameObject smallFadingSquare;
	public GameObject bigFadingSquare;
	public GameObject rectangleFading;
	public GameObject rectangleFadingLonger;
	public GameObject rectangleFadingLongest;
	public GameObject triangleFading;
	public GameObject LshapeFading;
	/// <summary>
	/// Runs as a coroutine: the spawn request comes first and the gravity change follows it.
	/// </summary>
	public virtual IEnumerator  Start (){
		yield return StartCoroutine ("SpawnBlocks");
		// Physics2D.gravity is a global setting, so (0, -3) applies to every 2D rigidbody in the
		// scene, not just the spawned blocks.
		Physics2D.gravity = new Vector2 (0, -3.0f);
	}
	/// <summary>
	/// Walks the entries once, picking a prefab first by blockType and then, for shaped kinds, by
	/// shapeType, and places it at (rowPosition, onFloor, 0) with a z rotation of blockRotation
	/// degrees. Example: an entry {Brain, Rectangle, rowPosition 2, onFloor 1, blockRotation 90}
	/// yields a rectangleBrain at (2, 1, 0) turned 90 degrees. Instances are neither stored nor
	/// parented here, so nothing in this class tracks them after creation.
	/// </summary>
	public virtual void  SpawnBlocks (){
		// Each entry yields at most one instance, because blockType holds a single value and each
		// branch spawns once.
		for(int x = 0; x < blocks.Length; x++) {
			// The first chain covers Zombie and Brain, each with all seven shapes.
			if (blocks[x].blockType==BlockTemplate.BlockType.Zombie) {
				if (blocks[x].shapeType==BlockTemplate.ShapeType.SmallSquare) {
					// Quaternion.Euler takes degrees, so blockRotation 90 gives a quarter turn
					// about z, while the x and y rotation stay zero.
					UnityEngine.Object.Instantiate(smallZombieSquare, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.BigSquare) {
					UnityEngine.Object.Instantiate(bigZombieSquare, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.Rectangle) {
					UnityEngine.Object.Instantiate(rectangleZombie, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.RectangleLonger) {
					UnityEngine.Object.Instantiate(rectangleZombieLonger, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.RectangleLongest) {
					UnityEngine.Object.Instantiate(rectangleZombieLongest, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.Triangle) {
					UnityEngine.Object.Instantiate(triangleZombie, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.LShape) {
					UnityEngine.Object.Instantiate(LshapeZombie, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
			}
			else if(blocks[x].blockType==BlockTemplate.BlockType.Brain) {
				// The Brain branch mirrors Zombie shape for shape and swaps in the brain prefabs.
				if (blocks[x].shapeType==BlockTemplate.ShapeType.SmallSquare) {
					UnityEngine.Object.Instantiate(smallBrainSquare, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.BigSquare) {
					UnityEngine.Object.Instantiate(bigBrainSquare, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.Rectangle) {
					UnityEngine.Object.Instantiate(rectangleBrain, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.RectangleLonger) {
					UnityEngine.Object.Instantiate(rectangleBrainLonger, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.RectangleLongest) {
					UnityEngine.Object.Instantiate(rectangleBrainLongest, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.Triangle) {
					UnityEngine.Object.Instantiate(triangleBrain, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.LShape) {
					UnityEngine.Object.Instantiate(LshapeBrain, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
			}
			// Starts a second if chain, independent of the Zombie and Brain chain above; an entry
			// matched there fails every test here, so there is still at most one prefab per entry.
			if(blocks[x].blockType==BlockTemplate.BlockType.Crate) {
				if (blocks[x].shapeType==BlockTemplate.ShapeType.SmallSquare) {
					UnityEngine.Object.Instantiate(smallCrateSquare, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.BigSquare) {
					UnityEngine.Object.Instantiate(bigCrateSquare, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.Rectangle) {
					UnityEngine.Object.Instantiate(rectangleCrate, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.RectangleLonger) {
					UnityEngine.Object.Instantiate(rectangleCrateLonger, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.RectangleLongest) {
					// No Triangle or LShape branch follows, so Crate entries with those shapes are
					// skipped.
					UnityEngine.Object.Instantiate(rectangleCrateLongest, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
			}
			else if(blocks[x].blockType==BlockTemplate.BlockType.GoBoom) {
				// The cast keeps the instance so that its blockRules component can be configured;
				// the other kinds discard their instance.
				GameObject go=(UnityEngine.Object.Instantiate(goBoom, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation)) as GameObject);
				// Copies the entry's boomTimer (default 10) onto the spawned blockRules, so the
				// goBoom prefab must carry a blockRules component for this line to succeed.
				go.GetComponent<blockRules>().goBoomTimer = blocks[x].boomTimer;
			}
			else if(blocks[x].blockType==BlockTemplate.BlockType.RocketBlock) {
				// RocketBlock uses one prefab whatever the shape.
				UnityEngine.Object.Instantiate(rocketBlock, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
			}
			else if(blocks[x].blockType==BlockTemplate.BlockType.IceBlock) {
				// IceBlock likewise uses one prefab for any shape.
				UnityEngine.Object.Instantiate(iceBlock, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
			}
			else if (blocks[x].blockType==BlockTemplate.BlockType.Static) {
				// Static supports all seven shapes, mirroring the Zombie and Brain sets.
				if (blocks[x].shapeType==BlockTemplate.ShapeType.SmallSquare) {
					UnityEngine.Object.Instantiate(smallStaticSquare, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.BigSquare) {
					UnityEngine.Object.Instantiate(bigStaticSquare, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.Rectangle) {
					UnityEngine.Object.Instantiate(rectangleStatic, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.RectangleLonger) {
					UnityEngine.Object.Instantiate(rectangleStaticLonger, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.RectangleLongest) {
					UnityEngine.Object.Instantiate(rectangleStaticLongest, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.Triangle) {
					UnityEngine.Object.Instantiate(triangleStatic, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.LShape) {
					UnityEngine.Object.Instantiate(LshapeStatic, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
			}
			else if(blocks[x].blockType==BlockTemplate.BlockType.Fading) {
				// Fading supports all seven shapes; BlockType.Other matches none of these branches
				// and spawns nothing.
				if (blocks[x].shapeType==BlockTemplate.ShapeType.SmallSquare) {
					UnityEngine.Object.Instantiate(smallFadingSquare, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.BigSquare) {
					UnityEngine.Object.Instantiate(bigFadingSquare, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.Rectangle) {
					UnityEngine.Object.Instantiate(rectangleFading, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.RectangleLonger) {
					UnityEngine.Object.Instantiate(rectangleFadingLonger, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.RectangleLongest) {
					UnityEngine.Object.Instantiate(rectangleFadingLongest, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.Triangle) {
					UnityEngine.Object.Instantiate(triangleFading, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
				else if(blocks[x].shapeType==BlockTemplate.ShapeType.LShape) {
					UnityEngine.Object.Instantiate(LshapeFading, new Vector3(blocks[x].rowPosition, blocks[x].onFloor, 0), Quaternion.Euler(0, 0, blocks[x].blockRotation));
				}
			}
		}
	}
}
