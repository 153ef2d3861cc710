// Stand-in for the SmoothMoves bone-animation plugin: a BoneAnimation keeps, for each bone, its own
// texture, the texture it shows, whether it is hidden and its colour; it draws nothing.
using System.Collections.Generic;
using UnityEngine;

namespace SmoothMoves
{
	public class Bone
	{
		public string ownTexture, texture;
		public bool hidden;
		public Color color = Color.white;
	}

	public class BoneAnimation : Behaviour
	{
		public Dictionary<string, Bone> bones = new Dictionary<string, Bone>();

		// The host names each bone's own texture, as the animation asset would.
		public Bone AddBone(string bone, string ownTexture)
		{
			return bones[bone] = new Bone { ownTexture = ownTexture, texture = ownTexture };
		}

		Bone Get(string bone)
		{
			Bone b;
			return bones.TryGetValue(bone, out b) ? b : AddBone(bone, null);
		}

		// Clips play through the Animation on the same object.
		public void Play(string clipName) { GetComponent<Animation>().Play(clipName); }

		public void CrossFade(string clipName) { GetComponent<Animation>().CrossFade(clipName); }

		public void HideBone(string boneName, bool hide) { Get(boneName).hidden = hide; }

		public void SetBoneColor(string boneName, Color color, float blendWeight) { Get(boneName).color = color; }

		// Every bone whose own texture is originalTextureName shows newTextureName instead.
		public void SwapTexture(string originalAtlas, string originalTextureName, string newAtlas, string newTextureName)
		{
			foreach (Bone b in bones.Values)
				if (b.ownTexture == originalTextureName) b.texture = newTextureName;
		}

		public void RestoreBoneTexture(string boneName)
		{
			Bone b = Get(boneName);
			b.texture = b.ownTexture;
		}

		internal override void Cloned()
		{
			Dictionary<string, Bone> own = new Dictionary<string, Bone>();
			foreach (KeyValuePair<string, Bone> b in bones)
				own[b.Key] = new Bone { ownTexture = b.Value.ownTexture, texture = b.Value.texture, hidden = b.Value.hidden, color = b.Value.color };
			bones = own;
		}
	}

	// A sprite component; DisconnectInstance makes it its own, apart from the shared instance.
	public class Sprite : Component
	{
		public bool disconnected;

		public void DisconnectInstance() { disconnected = true; }
	}
}
