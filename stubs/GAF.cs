// Stand-in for the GAF Flash-animation plug-in, not its code: an animation asset read from a bundle
// entry in a plain text form, and a movie clip that prints what it shows. No rendering.
// The text form: a line "timelines: ID ID ..." and a line "sequences: NAME NAME ...".
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GAF.Assets
{
	public class GAFTimelineData
	{
		public uint id;
	}

	public class GAFAnimationAsset : UnityEngine.Object
	{
		readonly List<GAFTimelineData> timelines = new List<GAFTimelineData>();
		internal readonly List<string> sequences = new List<string>();

		public GAFAnimationAsset(string assetName, string text)
		{
			name = assetName;
			foreach (string line in text.Split('\n'))
			{
				string[] words = line.Split(new[] { ' ', ':', '\r' }, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 1; i < words.Length; i++)
				{
					if (words[0] == "timelines") timelines.Add(new GAFTimelineData { id = uint.Parse(words[i]) });
					if (words[0] == "sequences") sequences.Add(words[i]);
				}
			}
		}

		public List<GAFTimelineData> getTimelines() { return timelines; }
	}
}

namespace GAF.Core
{
	public class GAFMovieClip : MonoBehaviour
	{
		public bool usePlaceholder = true;
		GAF.Assets.GAFAnimationAsset asset;
		int timeline;

		public void initialize(GAF.Assets.GAFAnimationAsset animation, int timelineId) { asset = animation; timeline = timelineId; }
		public void reload() { Engine.print("gaf " + asset.name + " timeline " + timeline); }

		/// <summary>-1 when there is no sequence of that name.</summary>
		public int sequenceNameToIndex(string sequenceName) { return asset == null ? -1 : asset.sequences.IndexOf(sequenceName); }

		public void setSequence(string sequenceName, bool play)
		{
			if (sequenceNameToIndex(sequenceName) < 0) Engine.error("gaf has no sequence " + sequenceName);
			else Engine.print("gaf " + asset.name + " " + sequenceName);
		}

		public void gotoAndStop(uint frame) { if (asset != null) Engine.print("gaf " + asset.name + " frame " + frame); }
		public void stop() { }
		public void clear(bool destroyChildren) { asset = null; }
	}
}

namespace GAFInternal.Assets
{
	public class GAFTexturesResourceInternal : UnityEngine.Object { }
}

namespace GAF.Asset.Runtime { }
