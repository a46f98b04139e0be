/*
 * Cycles a TextMesh, SpriteRenderer or UI Image through colorList. Update counts down
 * changeTimeCount, advances colorIndex when it runs out, and eases every attached renderer toward
 * the current color. While paused it instead snaps them each frame to the start color chosen by
 * SetColor.
 */
using UnityEngine;
using UnityEngine.UI;


namespace TriviaQuizGame
{
	public class TQGAnimateColors : MonoBehaviour
	{

		[Tooltip("A list of the colors that will be animated")]
		public Color[] colorList;

		[Tooltip("The index number of the current color in the list")]
		public int colorIndex;

		[Tooltip("How long the animation of the color change lasts, and a counter to track it")]
		public float changeTime = 1f;
		/// <summary>
		/// Counts down to the next index change. It is 0 at start, so the first Update advances the
		/// index at once.
		/// </summary>
		public float changeTimeCount;

		[Tooltip("How quickly the sprite animates from one color to another")]
		public float changeSpeed = 1f;

		[Tooltip("Is the animation looping?")]
		public bool isLooping = true;

		[Tooltip("Is the animation paused?")]
		public bool isPaused = false;

		[Tooltip("Should we start from a random color index")]
		public bool randomColor = false;


		// For initialization
		void Start()
		{
			SetColor ();
		}

		// Update is called once per frame
		void Update()
		{
			if (!isPaused)
			{
				if (changeTime > 0)
				{

					if (changeTimeCount > 0)
						changeTimeCount -= Time.deltaTime;
					else
					{
						// Change the color
						changeTimeCount = changeTime;
						// At the last index without looping, colorIndex stays put and the color
						// settles there.
						if (colorIndex < colorList.Length - 1)
						{
							colorIndex++;
						}
						else if (isLooping)
						{
							colorIndex = 0;
						}
					}
				}


				// Use Lerp to gradually change the color over time.
				if (GetComponent<TextMesh> ())
					GetComponent<TextMesh> ().color = Color.Lerp (GetComponent<TextMesh> ().color, colorList[colorIndex], changeSpeed * Time.deltaTime);
				
				// Lerp moves a fraction of the remaining gap each frame; with changeSpeed 1 at 50
				// fps that is 2 percent.
				if (GetComponent<SpriteRenderer> ())
					GetComponent<SpriteRenderer> ().color = Color.Lerp (GetComponent<SpriteRenderer> ().color, colorList[colorIndex], changeSpeed * Time.deltaTime);


				if (GetComponent<Image> ())
					GetComponent<Image> ().color = Color.Lerp (GetComponent<Image> ().color, colorList[colorIndex], changeSpeed * Time.deltaTime);
			}
            else
            {
				SetColor();
            }

		}

		void SetColor()
        {
			// The index is 0 unless randomColor is set. Random.Range with ints excludes the top
			// value, so the index stays within colorList, which must not be empty.
			int itemColor = 0;

			if (randomColor)
				itemColor = Random.Range (0, colorList.Length);

			if (GetComponent<TextMesh> ())
				GetComponent<TextMesh> ().color = colorList[itemColor];

			if (GetComponent<SpriteRenderer> ())
				GetComponent<SpriteRenderer> ().color = colorList[itemColor];

			if (GetComponent<Image> ())
				GetComponent<Image> ().color = colorList[itemColor];
		}


		// Pause the animation
		void Pause( bool pauseState )
		{
			isPaused = pauseState;
		}
	}

}
