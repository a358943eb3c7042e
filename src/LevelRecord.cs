/*
 * Holds a level's number and star count; a level counts as locked when created with zero stars.
 */
using UnityEngine;

public class LevelRecord  {

	public int number { get; private set; }
	public int stars { get; private set; }
	public bool locked { get; private set; }
	
	public LevelRecord(int number, int stars)
	{
		this.number = number;
		this.stars = stars;
		locked = (stars == 0);
	}
	
	public LevelRecord(int stars)
	{
		this.stars = stars;
		locked = (stars == 0);
	}
	
	/// <summary>
	/// locked keeps the value set by the constructor.
	/// </summary>
	public void setStars(int stars)
	{
		this.stars = stars;
	}

}
