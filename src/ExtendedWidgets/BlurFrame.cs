/*
 * Builds a soft-edged copy of a frame: a container with eight faint images offset around the
 * frame's position plus one at it, and a deep clone of the frame added beside the container. The
 * container's colour keys let marker playback fade it in on "Show" and out on "Hide", and
 * ChangeCloneTo can later swap in another frame's clone.
 */
namespace MM6.ExtendedWidgets
{
using System;
using Lime;
using Sugar;

public class BlurFrame : Frame
{	
	public Frame TargetClone { get; private set; }
	Frame container;
	
	public BlurFrame(Frame frame)
	{
		Size = frame.Size;
		Position = new Vector2(0, 0);
		
		container = new Frame();
		container.Size = Size;
		container.Position = Position;
		AddNode(container);
		
		for (int i = -1; i <= 1; i++)
		{
			for (int j = -1; j <= 1; j++)
			{
				if (i == 0 && j == 0)
					continue;
				// Diagonal neighbours move 2 units on each axis and straight ones 3, so (1,1)
				// lands at (2,2) and (1,0) at (3,0), keeping all eight at a similar distance.
				int k = Mathf.Abs(i) + Mathf.Abs(j) == 2 ? 2 : 3;				
				var image = new Image("#d");
				image.Size = frame.Size;
				image.Position = frame.Position + new Vector2(i * k, j * k);
				image.Color = new Color4(255, 255, 255, 64);
				container.AddNode(image);
			}
		}
		
		var originalFrameImage = new Image("#d");
		originalFrameImage.Size = frame.Size;
		originalFrameImage.Position = frame.Position;
		container.AddNode(originalFrameImage);
		
		ChangeCloneTo(frame);
		CreateAnimations(10);
	}
	
	void CreateAnimations(int lengthInFrames)
	{
		// With a length of 10 the keys sit at frames 0, 10, 20 and 25: alpha rises from 0 to 255
		// over the first ten frames, holds until 20, then drops back to 0 by 25.
		int tShown = 0;
		int tStartHiding = tShown + lengthInFrames;
		int tHidden = tStartHiding + 10;
		int tReset = tHidden + lengthInFrames / 2;

		var a = container.Animators["Color"] as Color4Animator;
		a.Keys.Add(tShown, new Color4(255, 255, 255, 0));
		a.Keys.Add(tStartHiding, new Color4(255, 255, 255, 255));
		AddMarker("Show", tShown, MarkerAction.Play);
		AddMarker("Shown", tStartHiding, MarkerAction.Stop);

		a.Keys.Add(tHidden, new Color4(255, 255, 255, 255));
		a.Keys.Add(tReset, new Color4(255, 255, 255, 0));
		AddMarker("Hide", tHidden, MarkerAction.Play);
		AddMarker("Hidden", tReset, MarkerAction.Stop);
	}

	void AddMarker(string id, int frameIdx, MarkerAction action)
	{
		Markers.Add(new Marker() {
			Frame = frameIdx,
			Id = id,
			Action = action
		});
	}
	
	public void ChangeCloneTo(Frame frame)
	{
		if (TargetClone != null)
			TargetClone.Unlink();
		TargetClone = frame.DeepCloneFast<Frame>();
		TargetClone.RenderTarget = RenderTarget.D;
		AddNode(TargetClone);
	}
}
}
