/*
 * Drives the get-arrow, aim and shoot buttons of an archery screen and a row of five quiver icons.
 * Each frame Update reads the arrow counts from the player's FireArrow and the refill flag from
 * GetNewArrows, times how long an arrow has been held, hides icons to match the arrows left and
 * locks the buttons when none remain. The three button handlers step through get, aim and shoot in
 * turn, each showing only the next button.
 */
using UnityEngine;
using UnityEngine.UI;

public class RangeArcherShooting : MonoBehaviour
{

    public GameObject arrow_00;
    public GameObject AimArrow0;
    public GameObject AimArrow1;
    public GameObject AimArrow2;
    public GameObject AimArrow3;
    public GameObject AimArrow4;
    public GameObject TouchPad;
    public GameObject FindArrowCollider;
    public GameObject player;
    public GameObject GameManager;

    public GameObject GetArrowButton;
    public GameObject AimingButton;
    public GameObject ShootingButton;
    public Canvas PlayerCanvas;

    public bool Shooting;
    public bool CanShoot;
    public bool HoldShot;
    public bool EndCycle1;
    public bool GotArrows;
    bool HoldGet;
    private float Zed = 9;
    float GetArrowStart = 0;
    float ShootingWait;
    public float ShootingWaitTime;
    public float GetArrowTimer;
    public float CumArrowsShot;
    public float CumArrowsLeft;
    public Text OutofArrows;
    public Text ZeroArrowsLeft;


    // Start is called before the first frame update
    void Start()
    {
        CanShoot = false;
        HoldShot = false;
        arrow_00.SetActive(false);
        GetArrowStart = 0;
        AimArrow0.SetActive(true);
        AimArrow1.SetActive(true);
        AimArrow2.SetActive(true);
        AimArrow3.SetActive(true);
        AimArrow4.SetActive(true);
        GetArrowButton.SetActive(true);
        AimingButton.SetActive(false);
        ShootingButton.SetActive(false);
        PlayerCanvas.enabled = false;
        TouchPad.SetActive(false);
        CumArrowsShot = 0;        
        EndCycle1 = false;
        ZeroArrowsLeft.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        // These values come from other components every frame, so the counts set in Start are
        // overwritten at once.
        GotArrows = FindArrowCollider.GetComponent<GetNewArrows>().GotNewArrows;
        FireArrow ShotsScript = player.GetComponent<FireArrow>();
        CumArrowsShot = ShotsScript.ArrowsShot;
        CumArrowsLeft = ShotsScript.ArrowsLeft;
        HoldGet = FireArrow.fliteFlag;
        HoldGet = false;

        // A refill shows all five icons again; while a shot is held, the hiding below can remove
        // them again in the same frame.
        if (GotArrows == true)
        {
            AimArrow0.SetActive(true);
            AimArrow1.SetActive(true);
            AimArrow2.SetActive(true);
            AimArrow3.SetActive(true);
            AimArrow4.SetActive(true);
        }


        // The timer runs only between GetingArrow and ShootNow; once it passes GetArrowTimer the
        // held arrow appears and icons are hidden, icon 0 always and one more per arrow below
        // five, so 3 left hides icons 0, 1 and 2 and keeps 3 and 4.
        if (HoldShot == true || CanShoot == true)
        {
             GetArrowStart += Time.deltaTime;
             if (GetArrowStart > GetArrowTimer)
            {
                arrow_00.SetActive(true);
                AimArrow0.SetActive(false);
            }
            if (GetArrowStart > GetArrowTimer && CumArrowsLeft <= 4)
            {
                arrow_00.SetActive(true); AimArrow1.SetActive(false);
            }
            if (GetArrowStart > GetArrowTimer && CumArrowsLeft <= 3)
            {
                arrow_00.SetActive(true); AimArrow2.SetActive(false);
            }
            if (GetArrowStart > GetArrowTimer && CumArrowsLeft <= 2)
            {
                arrow_00.SetActive(true); AimArrow3.SetActive(false);
            }
            if (GetArrowStart > GetArrowTimer && CumArrowsLeft <= 1)

            {
                arrow_00.SetActive(true); AimArrow4.SetActive(false);
                ZeroArrowsLeft.text = "0";
            }
        }

        else
        {
            // Outside that window the held arrow is hidden and the timer restarts from zero for
            // the next draw.
            arrow_00.SetActive(false);
            GetArrowStart = 0;
        }

        // Running out sets EndCycle1, which keeps the message up and all three buttons hidden on
        // every frame until the count is back at exactly 5.
        if(CumArrowsLeft == 0)
        {
            EndCycle1 = true;
        }
        if (EndCycle1 == true)
        {
            OutofArrows.text = "You're out of arrows - find more arrows";
            GetArrowButton.SetActive(false);
            AimingButton.SetActive(false);
            ShootingButton.SetActive(false);
        }
        if (EndCycle1 == true && CumArrowsLeft == 5)
        {
            ZeroArrowsLeft.text = "";
            OutofArrows.text = "";
            GetArrowButton.SetActive(true);
            EndCycle1 = false;
        }
    }

    public void GetingArrow()
    {
        if(HoldGet == false)
        {
            HoldShot = true;
            CanShoot = false;
            GetArrowButton.SetActive(false);
            AimingButton.SetActive(true);
            ShootingButton.SetActive(false);
            TouchPad.SetActive(false);
            PlayerCanvas.enabled = false;
        }
    }

    public void Aiming()
    {
        if (HoldGet == false)
        {
            // Aiming after GetingArrow arms the shot; aiming without it leaves CanShoot false,
            // though the shoot button, touch pad and canvas still appear.
            if (HoldShot == true)
            {
                CanShoot = true;
            }
            if (HoldShot == false)
            {
                CanShoot = false;
            }
            GetArrowButton.SetActive(false);
            AimingButton.SetActive(false);
            ShootingButton.SetActive(true);
            PlayerCanvas.enabled = true;
            TouchPad.SetActive(true);
        }
    }

    public void ShootNow()
    {
        if (HoldGet == false)
        {
            // Clearing both flags ends the hold, so the next Update hides the held arrow and
            // resets the timer.
            CanShoot = false;
            HoldShot = false;
            GetArrowButton.SetActive(true);
            AimingButton.SetActive(false);
            ShootingButton.SetActive(false);
            PlayerCanvas.enabled = false;
            TouchPad.SetActive(false);
        }
    }
}
