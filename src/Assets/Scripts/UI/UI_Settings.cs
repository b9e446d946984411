/*
 * Settings panel with music and sound switches backed by GameData flags, saving each change at
 * once. Awake copies the saved flags and sets the on/off sprites. Each toggle picks the sprite
 * from the old value, inverts the flag, then stores and saves it; only the music toggle also stops
 * or starts playback. Close, reached by the button or by the per-frame tutorial check, tears the
 * panel down.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Settings : MonoBehaviour
{
    //文本
    public Text profitPerSecText;
    public Text profitText;
    public Text diamondText;
    //按钮
    public Button goToStore;
    public Button goBack;
    //图片
    public Sprite[] sprite;

    public bool music=true;
    public bool sound=true;
    public Button bt_music;
    public Button bt_sound;
    public Sprite offSprite;
    public Sprite onSprite;

    public void Awake()
    {
        // The fields default to true but are overwritten here from GameData before any toggle can
        // run.
        music = GameData.Instance.IsMusicOn;
        sound = GameData.Instance.IsSoundOn;
        if (music)
        {
            bt_music.image.sprite = onSprite;
        }
        else
        {
            bt_music.image.sprite = offSprite;
        }
        if (sound)
        {
            bt_sound.image.sprite = onSprite;
        }
        else
        {
            bt_sound.image.sprite = offSprite;
        }
    }

    public void ClickMusicButton()
    {
        // The sprite is chosen from the value before the flip, so it shows the new state.
        if (music)
        {
            bt_music.image.sprite = offSprite;
        }
        else
        {
            bt_music.image.sprite = onSprite;
        }
        music = !music;
        GameData.Instance.IsMusicOn = music;
        if (!music)
        {
            Sound.Instance.StopMusic();       
        }
        else
        {

            // Turning music back on restarts the track named open.
            Sound.Instance.PlayMusicByName("open");
        }
        GameData.Instance.WriteMusicAndSound();
    }

    public void Update()
    {
        // Checked every frame; when the new-city tutorial starts, the panel closes itself.
        if (MarketManager.Instance.IsStartNewCityTeach == 1)
        {
            Close();
        }
    }

    public void ClickSoundButton()
    {
        if (sound)
        {
            bt_sound.image.sprite = offSprite;
        }
        else
        {
            bt_sound.image.sprite = onSprite;
        }
        sound = !sound;
        GameData.Instance.IsSoundOn = sound;
        // Only the flag is stored and saved; no playing sound is stopped here.
        GameData.Instance.WriteMusicAndSound();       
    }

    public void OnEnable()
    {
        if (MarketManager.Instance.IsFullScreen != 2)
        {
            return;
        }
        FullScreenMaskManager.Instance.Show(new Color(0x03, 0xad, 0x9c, 0xff) / 255f,Color.white);
    }
    /// <summary>
    /// 返回
    /// </summary>
    public void Close()
    {
        // Clears the open-panel id, restores touch, hides the mask and rechecks tasks before
        // destroying the panel.
        Sound.Instance.PlayAudioByName("10");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        UI_MainMenu.Instance.CheckTaskComplete();
        Destroy(gameObject);
    }
    /// <summary>
    /// 前往商店
    /// </summary>
    public void GoToStore()
    {
        // Frees the open-panel id and touch control but leaves this panel in place.
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        Debug.Log("前往商城");
    }
}
