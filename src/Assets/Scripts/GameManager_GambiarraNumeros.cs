/*
 * Shows a stored integer as four digit images: each frame it reads the PlayerPrefs int under the
 * key in playerPrefString, turns it into its decimal characters and picks a sprite from numbers
 * for each character. Digits are right-aligned, with numeralSprite taking the last digit, followed
 * by decimalSprite, centenalSprite and milenalSprite, and unused positions get numbers[0], so 7
 * shows as 0007. numbers must hold at least ten sprites, one for each digit at its own index.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager_GambiarraNumeros : MonoBehaviour 
{
	public GameObject posicaoNumeral, posicaoDecimal, posicaoCentenal, posicaoMilenal;
	public Image numeralSprite,decimalSprite,centenalSprite, milenalSprite;
	public string totalCoinsString, playerPrefString;
	public int totalCoins;
	public Sprite[] numbers;
	/// <summary>
	/// Holds the characters of the current value, most significant first, and is rebuilt every
	/// frame.
	/// </summary>
	public char[] coinsArray;

	// Use this for initialization
	void Start ()
	{
		// Start runs before the first Update, which writes to these Image components every frame.
		numeralSprite = posicaoNumeral.GetComponent<Image>();
		decimalSprite = posicaoDecimal.GetComponent<Image>();
		centenalSprite = posicaoCentenal.GetComponent<Image>();
		milenalSprite = posicaoMilenal.GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The key is read every frame, so a value stored elsewhere appears without reloading the
		// scene.
		totalCoins = PlayerPrefs.GetInt(playerPrefString);
		totalCoinsString = totalCoins.ToString();

		coinsArray = totalCoinsString.ToCharArray();

		if (coinsArray.Length == 0)
		{
			numeralSprite.sprite = numbers[0];
			decimalSprite.sprite = numbers[0];
			centenalSprite.sprite = numbers[0];
			milenalSprite.sprite = numbers[0];
		}

		// A single character means a value from 0 to 9, so totalCoins itself picks the sprite for
		// numeralSprite.
		if (coinsArray.Length == 1)
		{
			decimalSprite.sprite = numbers[0];
			centenalSprite.sprite = numbers[0];
			milenalSprite.sprite = numbers[0];

			if (totalCoins == 0)
			{
				numeralSprite.sprite = numbers[0];
			}
			
			if (totalCoins == 1)
			{
				numeralSprite.sprite = numbers[1];
			}

			if (totalCoins == 2)
			{
				numeralSprite.sprite = numbers[2];
			}

			if (totalCoins == 3)
			{
				numeralSprite.sprite = numbers[3];
			}

			if (totalCoins == 4)
			{
				numeralSprite.sprite = numbers[4];
			}

			if (totalCoins == 5)
			{
				numeralSprite.sprite = numbers[5];
			}

			if (totalCoins == 6)
			{
				numeralSprite.sprite = numbers[6];
			}

			if (totalCoins == 7)
			{
				numeralSprite.sprite = numbers[7]; 
			}

			if (totalCoins == 8)
			{
				numeralSprite.sprite = numbers[8];
			}

			if (totalCoins == 9)
			{
				numeralSprite.sprite = numbers[9];
			}
		}

		// Two characters, e.g. 42: '4' goes to decimalSprite and '2' to numeralSprite. A negative
		// such as -5 also has two characters, and '-' matches no case, so decimalSprite keeps its
		// previous sprite.
		if (coinsArray.Length == 2)
		{
			centenalSprite.sprite = numbers[0];
			milenalSprite.sprite = numbers[0];

			if (coinsArray[0].ToString() == "0")
			{
				decimalSprite.sprite = numbers[0];
			}

			if (coinsArray[0].ToString() == "1")
			{
				decimalSprite.sprite = numbers[1];
			}

			if (coinsArray[0].ToString() == "2")
			{
				decimalSprite.sprite = numbers[2];
			}

			if (coinsArray[0].ToString() == "3")
			{
				decimalSprite.sprite = numbers[3];
			}

			if (coinsArray[0].ToString() == "4")
			{
				decimalSprite.sprite = numbers[4];
			}

			if (coinsArray[0].ToString() == "5")
			{
				decimalSprite.sprite = numbers[5];
			}

			if (coinsArray[0].ToString() == "6")
			{
				decimalSprite.sprite = numbers[6];
			}

			if (coinsArray[0].ToString() == "7")
			{
				decimalSprite.sprite = numbers[7]; 
			}

			if (coinsArray[0].ToString() == "8")
			{
				decimalSprite.sprite = numbers[8];
			}

			if (coinsArray[0].ToString() == "9")
			{
				decimalSprite.sprite = numbers[9];
			}

			if (coinsArray[1].ToString() == "0")
			{
				numeralSprite.sprite = numbers[0];
			}

			if (coinsArray[1].ToString() == "1")
			{
				numeralSprite.sprite = numbers[1];
			}

			if (coinsArray[1].ToString() == "2")
			{
				numeralSprite.sprite = numbers[2];
			}

			if (coinsArray[1].ToString() == "3")
			{
				numeralSprite.sprite = numbers[3];
			}

			if (coinsArray[1].ToString() == "4")
			{
				numeralSprite.sprite = numbers[4];
			}

			if (coinsArray[1].ToString() == "5")
			{
				numeralSprite.sprite = numbers[5];
			}

			if (coinsArray[1].ToString() == "6")
			{
				numeralSprite.sprite = numbers[6];
			}

			if (coinsArray[1].ToString() == "7")
			{
				numeralSprite.sprite = numbers[7]; 
			}

			if (coinsArray[1].ToString() == "8")
			{
				numeralSprite.sprite = numbers[8];
			}

			if (coinsArray[1].ToString() == "9")
			{
				numeralSprite.sprite = numbers[9];
			}
		}

		// Three characters, e.g. 305: centenalSprite shows 3, decimalSprite 0, numeralSprite 5,
		// and milenalSprite 0.
		if (coinsArray.Length == 3)
		{
			milenalSprite.sprite = numbers[0];

			if (coinsArray[0].ToString() == "0")
			{
				centenalSprite.sprite = numbers[0];
			}

			if (coinsArray[0].ToString() == "1")
			{
				centenalSprite.sprite = numbers[1];
			}

			if (coinsArray[0].ToString() == "2")
			{
				centenalSprite.sprite = numbers[2];
			}

			if (coinsArray[0].ToString() == "3")
			{
				centenalSprite.sprite = numbers[3];
			}

			if (coinsArray[0].ToString() == "4")
			{
				centenalSprite.sprite = numbers[4];
			}

			if (coinsArray[0].ToString() == "5")
			{
				centenalSprite.sprite = numbers[5];
			}

			if (coinsArray[0].ToString() == "6")
			{
				centenalSprite.sprite = numbers[6];
			}

			if (coinsArray[0].ToString() == "7")
			{
				centenalSprite.sprite = numbers[7]; 
			}

			if (coinsArray[0].ToString() == "8")
			{
				centenalSprite.sprite = numbers[8];
			}

			if (coinsArray[0].ToString() == "9")
			{
				centenalSprite.sprite = numbers[9];
			}

			if (coinsArray[1].ToString() == "0")
			{
				decimalSprite.sprite = numbers[0];
			}

			if (coinsArray[1].ToString() == "1")
			{
				decimalSprite.sprite = numbers[1];
			}

			if (coinsArray[1].ToString() == "2")
			{
				decimalSprite.sprite = numbers[2];
			}

			if (coinsArray[1].ToString() == "3")
			{
				decimalSprite.sprite = numbers[3];
			}

			if (coinsArray[1].ToString() == "4")
			{
				decimalSprite.sprite = numbers[4];
			}

			if (coinsArray[1].ToString() == "5")
			{
				decimalSprite.sprite = numbers[5];
			}

			if (coinsArray[1].ToString() == "6")
			{
				decimalSprite.sprite = numbers[6];
			}

			if (coinsArray[1].ToString() == "7")
			{
				decimalSprite.sprite = numbers[7]; 
			}

			if (coinsArray[1].ToString() == "8")
			{
				decimalSprite.sprite = numbers[8];
			}

			if (coinsArray[1].ToString() == "9")
			{
				decimalSprite.sprite = numbers[9];
			}

			if (coinsArray[2].ToString() == "0")
			{
				numeralSprite.sprite = numbers[0];
			}

			if (coinsArray[2].ToString() == "1")
			{
				numeralSprite.sprite = numbers[1];
			}

			if (coinsArray[2].ToString() == "2")
			{
				numeralSprite.sprite = numbers[2];
			}

			if (coinsArray[2].ToString() == "3")
			{
				numeralSprite.sprite = numbers[3];
			}

			if (coinsArray[2].ToString() == "4")
			{
				numeralSprite.sprite = numbers[4];
			}

			if (coinsArray[2].ToString() == "5")
			{
				numeralSprite.sprite = numbers[5];
			}

			if (coinsArray[2].ToString() == "6")
			{
				numeralSprite.sprite = numbers[6];
			}

			if (coinsArray[2].ToString() == "7")
			{
				numeralSprite.sprite = numbers[7]; 
			}

			if (coinsArray[2].ToString() == "8")
			{
				numeralSprite.sprite = numbers[8];
			}

			if (coinsArray[2].ToString() == "9")
			{
				numeralSprite.sprite = numbers[9];
			}
		}

		// Subtracting '0' turns a digit character into its index, e.g. '2' - '0' = 2 for 2048. The
		// totalCoins > 0 check keeps a four-character negative such as -123 out of this branch,
		// where '-' would give a negative index. Values of five or more characters match no
		// branch, so all four images keep what they last showed.
		if (coinsArray.Length == 4 && totalCoins > 0)
		{
			milenalSprite.sprite = numbers[coinsArray[0] - '0'];
			centenalSprite.sprite = numbers[coinsArray[1] - '0'];
			decimalSprite.sprite = numbers[coinsArray[2] - '0'];
			numeralSprite.sprite = numbers[coinsArray[3] - '0'];
		}
	}
}
