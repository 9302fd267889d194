using UnityEngine;

public class TextObserver : Observer {

	TextMesh textHolder;

	public override void OnLanguageChanged (string value)
	{
		textHolder = gameObject.GetComponent<TextMesh> ();
		textHolder.text = value;
		string[] array = textHolder.text.Split (' ');
		bool isSpaceUsed = false;
		string s = string.Empty;
		for (var i = 0; i < array.Length; i++) {
			// Puts one line break before the middle word: four words break before index 2, giving
			// " a b\n c d"; three words break before index 1, giving " a\n b c".
			if (array.Length % 2 == 0) {
				if (array.Length / 2 == i && !isSpaceUsed) {
					s += "\n";
					isSpaceUsed = true;
				}
			} else if (array.Length % 2 != 0) {
				if ((array.Length - 1) / 2 == i && !isSpaceUsed) {
					s += "\n";
					isSpaceUsed = true;
				}
			}

			// Each word gets a leading space, so a single word becomes "\n word".
			s += " " + array[i];
		}
		textHolder.text = s;
	}

}
