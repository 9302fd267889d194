/*
 * Activates the vehicle object whose name matches the chosen vehicle, starts gameplay music,
 * reports the in-game page to the ads manager, and maps the vehicle name to a sound index. Awake
 * runs before Start, so the matching vehicle is already active when Start touches audio and ads.
 * SetSoundToVeh is not called from this class.
 */
using UnityEngine;

public class VehicleInst : MonoBehaviour
{
    public GameObject[] Vehicles;

    public static VehicleInst instance;

    // Use this for initialization
    void Awake()
    {
        instance = this;
        ActiveCurrentVehicle();
    }

    private void Start()
    {
       // Audio is optional here; when present, the music switches to the gameplay clip and that
       // source is lowered to 0.6.
       if (Audio.instance)
        {
            Audio.instance.BGMusic(Audio.instance.GamePlay);
            Audio.instance.MenuGamePlay.volume = 0.6f;
        }
        // Reports the in-game page after a one-second delay, passing the current level number.
        AdsManager.Instance.SetStatusWithDelay(ReachedPage.InGame, 1f, ThirdPersonController.LevelNum); 
        DailyBonus.PlayerInstFirst = false;
    }

    void ActiveCurrentVehicle()
    {
        // Names are compared case-insensitively, so a stored "wheelchair" matches an object named
        // "WheelChair". Only the first match is activated; if none matches, every vehicle keeps
        // the state it has in the scene.
        for (int i = 0; i < Vehicles.Length; i++)
        {
            if (ThirdPersonController.currentVehicleName.ToLower().Equals(Vehicles[i].name.ToLower()))
            {
                Vehicles[i].SetActive(true);
                break;
            }
        }
    }
 
    // Update is called once per frame
    void Update()
    {

    }

    public void SetSoundToVeh()
    {
        // Unlike ActiveCurrentVehicle, this switch is case-sensitive, and a name with no case
        // plays no sound. Several names share an index: DustBin, BathTub and Toilet all pass 1.
        switch (ThirdPersonController.currentVehicleName)
        {
            case "WheelChair":
                Audio.instance.VehicleSoundPlay(0);
                break;
            case "DustBin":
                Audio.instance.VehicleSoundPlay(1);
                break;
            case "BathTub":
                Audio.instance.VehicleSoundPlay(1);
                break;
            case "DashingCar":
                Audio.instance.VehicleSoundPlay(2);
                break;
            case "GoKarting":
                Audio.instance.VehicleSoundPlay(2);
                break;
            case "GrillBody":
                Audio.instance.VehicleSoundPlay(4);
                break;
            case "JCB":
                Audio.instance.VehicleSoundPlay(7);
                break;
            case "KidKart":
                Audio.instance.VehicleSoundPlay(2);
                break;
            case "MarketTrolly":
                Audio.instance.VehicleSoundPlay(4);
                break;
            case "MonsterSkateBoard":
                Audio.instance.VehicleSoundPlay(5);
                break;
            case "OfficeChair":
                Audio.instance.VehicleSoundPlay(3);
                break;
            case "RodeBody":
                Audio.instance.VehicleSoundPlay(4);
                break;
            case "RoundChair":
                Audio.instance.VehicleSoundPlay(3);
                break;
            case "ShopTrolly":
                Audio.instance.VehicleSoundPlay(4);
                break;
            case "SkateBoard":
                Audio.instance.VehicleSoundPlay(5);
                break;
            case "Sofa":
                Audio.instance.VehicleSoundPlay(2);
                break;
            case "Stretcher":
                Audio.instance.VehicleSoundPlay(4);
                break;
            case "Toilet":
                Audio.instance.VehicleSoundPlay(1);
                break;
            case "TrashBoxLarge":
                Audio.instance.VehicleSoundPlay(7);
                break;
            case "TrashCart":
                Audio.instance.VehicleSoundPlay(2);
                break;
            case "WoodenBody":
                Audio.instance.VehicleSoundPlay(7);
                break;
            case "Train":
                Audio.instance.VehicleSoundPlay(6);
                break;
        }
    }
}
