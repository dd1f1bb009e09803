/// <summary>
/// Story step that shows text on this object's StoryHeroVo with the argument 40, then runs the base
/// action.
/// </summary>
public class StoryShowText : StoryHeroShowBase
{

	public string text;
	
	public override void action ()
	{
		transform.GetComponent<StoryHeroVo>().showText(text,40);
	

		base.action ();
	
	
	}
}
