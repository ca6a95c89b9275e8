/*
 * Handles menu buttons. Start sets the sound and music icons from the saved ToggleSound and
 * ToggleMusic prefs and hides the help panel. The toggle buttons flip the pref and the icon
 * together. The navigation buttons pass a scene name to the shared ChangeScene with no delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonOptions : MonoBehaviour
{
	private const string MENU_SCENE = "Menu";
	private const string TUTORIAL_SCENE = "Tutorial";
	private const string ACHIEVEMENT_SCENE = "Achievements";
	/// <summary>
	/// Zero means on. A pref that was never set reads as 0, so sound and music start on.
	/// </summary>
	private const int TOGGLE_MUSIC_ON = 0;
	private const int TOGGLE_MUSIC_OFF = 1;
	private const int TOGGLE_SOUND_ON = 0;
	private const int TOGGLE_SOUND_OFF = 1;


	public Image SoundIcon;
	public Image MusicIcon;
	public GameObject HelpPanel;
	public ChangeScene Transition;
	[Header("Sprites")]
	public Sprite SoundOn;
	public Sprite SoundOff;
	public Sprite MusicOn;
	public Sprite MusicOff;

	void Start() {
		// The icon fields are optional here, but Sound and Music require them.
		if(PlayerPrefs.GetInt("ToggleSound") == TOGGLE_SOUND_ON) {
			if(SoundIcon != null) 
				SoundIcon.sprite = SoundOn;
		}
		else {
			if(SoundIcon != null) 
				SoundIcon.sprite = SoundOff;
		}
		if (PlayerPrefs.GetInt("ToggleMusic") == TOGGLE_MUSIC_ON) {
			if(MusicIcon != null) 
				MusicIcon.sprite = MusicOn;
		}
		else {
			if(MusicIcon != null) 
				MusicIcon.sprite = MusicOff;
		}
		if(HelpPanel != null) {
			HelpPanel.SetActive(false);
		}
	}
	public void Achievements () {
		Transition.TransitScene (ACHIEVEMENT_SCENE, 0);
	}
	public void Rate() {
		Application.OpenURL("market://details?id=com.example.CopyClock");
	}
	public void Sound() {
		// Only the stored value 1 counts as off, so any other value is treated as on and switches
		// to off.
		if (PlayerPrefs.GetInt("ToggleSound") == TOGGLE_SOUND_OFF) {
			SoundIcon.sprite = SoundOn;
			PlayerPrefs.SetInt("ToggleSound", TOGGLE_SOUND_ON);
		} else {
			SoundIcon.sprite = SoundOff;
			PlayerPrefs.SetInt("ToggleSound", TOGGLE_SOUND_OFF);
		}
	}
	public void Music() {
		if(PlayerPrefs.GetInt("ToggleMusic") == TOGGLE_MUSIC_OFF) {
			MusicIcon.sprite = MusicOn;
			PlayerPrefs.SetInt("ToggleMusic", TOGGLE_MUSIC_ON);
		} else {
			MusicIcon.sprite = MusicOff;
			PlayerPrefs.SetInt("ToggleMusic", TOGGLE_MUSIC_OFF);
		}
	}
	public void OpenHelp() {
		// The same button opens and closes the panel.
		HelpPanel.SetActive(!HelpPanel.activeSelf);
	}
	public void Home() {
		Transition.TransitScene(MENU_SCENE,0);
	}
	public void Tutorial(){
		Transition.TransitScene(TUTORIAL_SCENE,0);
	}
}
