/*
 * Shows a parsed frame as a window on the interface layer that captures all of its input. The
 * frame plays an optional show animation, and AfterShow fires when it first stops, or at once if
 * no animation is given. Close goes through Hide, which raises BeforeHide, plays an optional hide
 * animation, then unlinks the widget and raises AfterHide.
 */
using Lime;
using Sugar;
using Sugar.Collections;
using Sugar.Events;
using Sugar.Input;
using System;

namespace MM6.Shell.Core
{
public class Dialog : Window
{
	public Action BeforeHide;
	public Action AfterHide;
	public Action AfterShow;

	public bool IsClosed
	{
		// The dialog counts as closed once Hide has unlinked its widget from the parent.
		get { return ParsedFrame.Widget.Parent == null; }
	}

	public Dialog(ParsedWidget parsedFrame, string animation = "Show") : base(parsedFrame, The.World, Layers.Interface)
	{
		Frame frame = parsedFrame.Widget as Frame;

		frame.Input.CaptureAll();
		frame.Update(0);

		if (animation != null) {
			frame.RunAnimation(animation);
			// AnimationStopped also fires for later animations on the same frame, such as the hide
			// animation, so this flag keeps AfterShow to the first stop.
			bool shown = false;
			frame.AnimationStopped += delegate() {
				if (shown) {
					return;
				}
				shown = true;
				AfterShow.SafeInvoke();
			};
			frame.Update(0);
		} else {
			AfterShow.SafeInvoke();
		}
	}

	public override void Close()
	{
		Hide();
	}
	
	private bool isHiding;

	protected void Hide(string animation = "Hide")
	{
		// Repeated Close calls during a running hide animation return here, so the animation is
		// not restarted and BeforeHide is not raised twice.
		if (isHiding) {
			return;
		}
		isHiding = true;
		BeforeHide.SafeInvoke();
		if (animation != null)
		{
			ParsedFrame.Widget.RunAnimation(animation);
			ParsedFrame.Widget.AnimationStopped += delegate() {
				ParsedFrame.Widget.Unlink();
				isHiding = false;
				AfterHide.SafeInvoke();
			};
		}
		else
		{
			ParsedFrame.Widget.Unlink();
			isHiding = false;
			AfterHide.SafeInvoke();
		}
	}
}
}
