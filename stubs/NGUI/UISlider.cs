// Stand-in for NGUI 3.x UISlider: a progress bar the player drags.
public class UISlider : UIProgressBar
{
}
