/*
 * Keeps a label bar under the mouse cursor and sizes it to its text. Show and Hide run the focus
 * animations only when visibility actually changes, and Update repositions the bar every frame.
 */
using Lime;
using Sugar;
using Sugar.Input;

namespace MM6.Shell.GameScreenHelpers {
public class LocationSign
{
	Scenes.GameScreen.LocationSign scene;
	bool isVisible;

	public LocationSign(Scenes.GameScreen.LocationSign scene)
	{
		this.scene = scene;
		scene.It.Updated += new UpdateHandler(Update);
	}

	public void Show(string text)
	{
		scene._Text.It.Text = text;
		RecalculateWidth();

		if (!isVisible) {
			isVisible = true;
			scene.RunAnimationFocus();
		}
	}

	public void Hide()
	{
		if (isVisible) {
			isVisible = false;
			scene.RunAnimationUnFocus();
		}
	}

	void Update(float delta)
	{
		float hw = scene._Bar.It.Width * 0.5f;
		// The clamp keeps the whole bar inside the world horizontally. For a world 1024 wide and a
		// bar 200 wide, x stays between 100 and 924.
		float x = Mathf.Clamp(Input.MousePosition.X, hw, The.World.Width - hw);
		float y = Input.MousePosition.Y;
		scene.It.Position = new Vector2(x, y);
	}

	void RecalculateWidth()
	{
		// The text is measured with left alignment and then restored to centre, and the bar gets
		// 30 units of padding beyond the measured width.
		scene._Text.It.HAlignment = HAlignment.Left;
		Vector2 ts = scene._Text.It.MeasureText();
		scene._Text.It.HAlignment = HAlignment.Center;

		scene._Bar.It.Width = ts.X + 30;
	}
}
}
