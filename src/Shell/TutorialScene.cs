/*
 * A tutorial popup for one TutorialType. It plays the animation named after the type and polls the
 * completion handler each frame, closing itself when the handler returns true. It can point arrows
 * at widgets and re-places them whenever the resolution changes. A mouse press while the scene
 * animation is stopped raises Aborted. The skip and features-only buttons set the global tutorial
 * mode.
 */
using System;
using System.Collections.Generic;
using Lime;
using Sugar;
using Sugar.Scripting;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using MM6.Gameplay.TutorialHelpers;
using MM6.Scenes;
using Tutorial = MM6.Scenes.Tutorial;

namespace MM6.Shell
{
	public class TutorialScene
	{
		public TutorialType TutorialType;
		Tutorial scene;
		Func<TutorialScene, bool> completionHandler;
		bool isComplete = false;
		Widget[] highlights;
		List<Tutorial.Arrow> arrows = new List<Tutorial.Arrow>();
		public Action Aborted;
		public bool IsStopped { get { return scene.It.IsStopped; } }

		public TutorialScene(TutorialType tutorialType, Func<TutorialScene, bool> completionHandler)
		{
			TutorialType = tutorialType;
			this.completionHandler = completionHandler;
			scene = new Tutorial();
			scene.RunAnimationShow();
			// The animation name is the enum member's name.
			scene._Win.It.RunAnimation(tutorialType.ToString());
			scene.It.Updated += Update;
			scene._BtnSkip.It.Clicked += () => { The.Game.Tutorial.Mode = TutorialMode.Off; };
			scene._BtnFeaturesOnly.It.Clicked += () => { The.Game.Tutorial.Mode = TutorialMode.FeatureOnly; };
			if (The.Game.Tutorial.Mode == TutorialMode.FeatureOnly)
			{
				scene._BtnFeaturesOnly.It.Visible = false;
			}
			// Close removes this subscription; until Close is called, resolution changes keep
			// calling Rehighlight.
			The.Application.ResolutionChanged += Rehighlight;
		}

		void Rehighlight()
		{
			if (highlights != null)
			{
				Highlight(highlights);
			}
		}

		public void Abort()
		{
			Aborted.SafeInvoke();
		}

		public void Highlight(params Widget[] widgets)
		{
			// The widgets are kept for Rehighlight. Old arrows are unlinked first, so repeated
			// calls never stack arrows.
			highlights = widgets;
			foreach (var arrow in arrows)
			{
				arrow.It.Unlink();
			}
			arrows.Clear();
			foreach (var w in widgets)
			{
				var arrow = new Tutorial.Arrow(scene._Arrow.It.DeepCloneFast<Widget>());
				arrow.It.PushToNode(scene._Arrow.It.Parent);
				// The position is computed once, in the scene's space, which is why a resolution
				// change needs Rehighlight.
				arrow.It.Position = w.CalcPositionInSpaceOf(scene.It);
				arrow.RunAnimationShow();
				arrows.Add(arrow);
			}
		}

		public void Close()
		{
			The.Application.ResolutionChanged -= Rehighlight;
			isComplete = true;
			scene.RunAnimationHide();
			// The scene is unlinked only after the hide animation stops.
			scene.It.AnimationStopped += () => { scene.It.Unlink(); };
		}

		public void PushToNode(Frame frame)
		{
			scene.It.PushToNode(frame);
		}

		void Update(float delta)
		{
			if (The.Game.Tutorial.Mode == TutorialMode.FeatureOnly)
			{
				scene._BtnFeaturesOnly.It.Visible = false;
			}
			// Each press while the scene is stopped calls Abort, which only invokes Aborted.
			if (scene.It.IsStopped && Input.WasMousePressed())
			{
				Abort();
			}
			// isComplete stops polling after Close, so the handler is not called while the scene
			// hides.
			if (!isComplete && completionHandler(this))
			{
				Close();
			}
		}

		public void ExpandToContainer()
		{
			scene.It.ExpandToContainer();
		}
	}
}
