/*
 * Runs the free-play scene. It tracks the current objective from the shared Scores achievement
 * list, compares the matching counter in a Collections object against that goal on every frame,
 * and on success shows a notice, zeroes the counters, moves to the next objective and saves. Start
 * must run first: it sets the static instance, creates the counters, reads the starting objective
 * and finds the background and notification objects by name. Notices share the CanShowNotification
 * flag: ordinary ones are dropped while one is showing, but completion notices stop whatever is
 * running and take over. Wand buttons swap the wand sprite and pass the chosen index to
 * FreePlayBubbleBlow.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FreePlay : MonoBehaviour {



    /// <summary>
    /// The member names match, one for one and with the same spellings, the nineteen Collections
    /// counter fields that this class reads and resets.
    /// </summary>
    enum mission {
        coin,
        gem,
        heartWand,
        moonWand,
        starWand,
        dolphinWand,
        birdWandk,
        whaleWand,
        butterFlyWand,
        AngelWand,
        dragonWand,
        sword,
        bird,
        dolphine,
        whale,
        glycerine,
        butterfly,
        angel,
        dragon
    };

    /// <summary>
    /// This indexes wandSprite and is copied into FreePlayBubbleBlow by ButtonPressed. At 0, Start
    /// shows the first sprite, so wandSprite needs at least one entry.
    /// </summary>
    int currentBubbleIndex = 0;
    public Sprite[] wandSprite;
    public Image wandImage = null;
    /// <summary>
    /// This is indexed by the saved freeplayLevelNumber. It therefore needs one entry for every
    /// level number that IsTaskComplete can save, or Start throws when the scene loads.
    /// </summary>
    public Sprite[] BackGroundSprite;
    /// <summary>
    /// Start looks this up as the scene object named "BackGround". It is not set from the
    /// inspector.
    /// </summary>
    private Image BackGroundImage;
    public AudioSource freeplayBackButtonAudios;
    public AudioSource WandButtonAudio;
    /// <summary>
    /// Serialized for inspection only. Start overwrites it with Scores.Instance.currentFreeLevel,
    /// and IsTaskComplete advances it and writes it back to settings.freeplayLevelNumber.
    /// </summary>
    [SerializeField]
    int currentObjectiveIndex = 0;

    /// <summary>
    /// Start replaces this with a new Collections, so values set in the inspector are discarded and
    /// the counts begin fresh on each scene load. Other scripts reach it through Instance to add to
    /// the counters.
    /// </summary>
    [SerializeField]
    public Collections collections;
    /// <summary>
    /// Assigned in Start, not Awake, so Instance is null for any script that reads it before this
    /// Start has run.
    /// </summary>
    private static FreePlay instance;

    public static FreePlay Instance
    {
        get { return instance; }
    }


    /// <summary>
    /// Start overwrites any inspector value with the Text found on the scene object named
    /// "Notification".
    /// </summary>
    public Text notification;
    /// <summary>
    /// Holds the count for the current objective. CalculateCurrentAmount updates it on every frame,
    /// and AskObjectivePressed reads it for its progress figure.
    /// </summary>
    [SerializeField]
    int currentAmount = 0;
    public int numberOfBubbles = 0;
    /// <summary>
    /// False while any notice is on screen. It blocks ShowNotification but not ShowTaskCompleted.
    /// </summary>
    bool CanShowNotification = false;
    // Use this for initialization
    void Start() {
        // Other scripts can reach this object through Instance only after this assignment.
        instance = this;
        // This must be true before the opening ShowNotification below, or that first goal notice
        // would be dropped.
        CanShowNotification = true;
        collections = new Collections();
        // The objective comes from currentFreeLevel, while the background below comes from
        // settings.freeplayLevelNumber. The two sources can differ.
        currentObjectiveIndex = Scores.Instance.currentFreeLevel;
        wandImage.sprite = wandSprite[currentBubbleIndex];
        // GameObject.Find returns null when no active object has that name, and GetComponent would
        // then throw. Both named objects must be active in the scene when Start runs.
        BackGroundImage = GameObject.Find("BackGround").GetComponent<Image>();
        notification = GameObject.Find("Notification").GetComponent<Text>();
        BackGroundImage.sprite = BackGroundSprite[Scores.Instance.settings.freeplayLevelNumber];
        // The notice is hidden first, and ShowNotification turns it back on. CanShowNotification
        // was set true above, so this opening goal is not blocked.
        notification.gameObject.SetActive(false);
        // Builds text such as "Collect 10 Coin", using the achievement amount and the Task enum
        // name. It requires currentObjectiveIndex to lie inside the achievement list.
        ShowNotification("Collect " + Scores.Instance.achievements[currentObjectiveIndex].amount + " " + Scores.Instance.achievements[currentObjectiveIndex].task);





    }
    /// <summary>
    /// This is the wand button handler. Stopping the sound before playing it restarts the click
    /// even if it is still playing. The index must be valid for wandSprite, and
    /// FreePlayBubbleBlow.Instance must exist.
    /// </summary>
    public void ButtonPressed(int index) {
        WandButtonAudio.Stop();
        WandButtonAudio.Play();
        // The bubble script gets the same index as the wand sprite, so the picture and the blown
        // bubble stay in step.
        FreePlayBubbleBlow.Instance.currentBubbleIndex = index;
        currentBubbleIndex = index;
        wandImage.sprite = wandSprite[currentBubbleIndex];
    }
    /// <summary>
    /// ShowAds runs first. The flag on Scores is then set before LoadScene, so the value is already
    /// there when the menu scene loads.
    /// </summary>
    public void BackPressed() {
        ShowAds();
        freeplayBackButtonAudios.Stop();
        freeplayBackButtonAudios.Play();
        Scores.Instance.BackFromFreePlay = true;
        SceneManager.LoadScene("Menu");
    }
    // Update is called once per frame
    void Update() {
        // IsTaskComplete runs only while the index is below 40. CalculateCurrentAmount runs on
        // every frame regardless, so the progress count keeps updating.
        if (currentObjectiveIndex < 40) {
            IsTaskComplete();
        }
        CalculateCurrentAmount();


    }
    /// <summary>
    /// Finds the branch for the current achievement's task and compares the matching counter with
    /// the goal amount. When the goal is met, it announces the next objective, zeroes all counters
    /// so progress toward the next goal starts fresh, advances the index, stores it in
    /// settings.freeplayLevelNumber and saves. Every branch except Dragon reads
    /// achievements[currentObjectiveIndex + 1] without a bounds check, so those tasks need a
    /// following entry in the list.
    /// </summary>
    void IsTaskComplete() {
        if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Coin) {
            if (collections.coin >= Scores.Instance.achievements[currentObjectiveIndex].amount) {
                Debug.Log("Task " + (currentObjectiveIndex + 1) + " completed");
                // The message is built from index + 1 before the increment below, so it names the
                // next goal. Example: finishing index 3 when achievements[4] is 10 Gem shows
                // "Collect 10 Gem", then the index becomes 4.
                ShowTaskCompleted("Collect " + Scores.Instance.achievements[currentObjectiveIndex + 1].amount + " " + Scores.Instance.achievements[currentObjectiveIndex + 1].task);
                // Zeroing happens on the same frame as the advance, so counts gathered beyond the
                // goal do not carry over to the next objective.
                ResetAll();

                currentObjectiveIndex += 1;
                // Saving straight after each advance keeps the stored level number in step with
                // the objective. The background sprite on the next load then comes from this
                // number.
                Scores.Instance.settings.freeplayLevelNumber = currentObjectiveIndex;
                Scores.Instance.Save();
            }
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Gem) {
            if (collections.gem >= Scores.Instance.achievements[currentObjectiveIndex].amount) {
                Debug.Log("Task " + (currentObjectiveIndex + 1) + " completed");
                ShowTaskCompleted("Collect " + Scores.Instance.achievements[currentObjectiveIndex + 1].amount + " " + Scores.Instance.achievements[currentObjectiveIndex + 1].task);
                ResetAll();
                currentObjectiveIndex += 1;
                Scores.Instance.settings.freeplayLevelNumber = currentObjectiveIndex;
                Scores.Instance.Save();
            }
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Heartwand) {
            if (collections.heartWand >= Scores.Instance.achievements[currentObjectiveIndex].amount) {
             
                ShowTaskCompleted("Collect " + Scores.Instance.achievements[currentObjectiveIndex + 1].amount + " " + Scores.Instance.achievements[currentObjectiveIndex + 1].task);
                ResetAll();
                Debug.Log("Task " + (currentObjectiveIndex + 1) + " completed");
                currentObjectiveIndex += 1;
                Scores.Instance.settings.freeplayLevelNumber = currentObjectiveIndex;
                Scores.Instance.Save();
            }
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Moonwand) {
            if (collections.moonWand >= Scores.Instance.achievements[currentObjectiveIndex].amount) {
                ResetAll();
                ShowTaskCompleted("Collect " + Scores.Instance.achievements[currentObjectiveIndex + 1].amount + " " + Scores.Instance.achievements[currentObjectiveIndex + 1].task);
                Debug.Log("Task " + (currentObjectiveIndex + 1) + " completed");
                currentObjectiveIndex += 1;
                Scores.Instance.settings.freeplayLevelNumber = currentObjectiveIndex;
                Scores.Instance.Save();
            }
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Starwand) {
            if (collections.starWand >= Scores.Instance.achievements[currentObjectiveIndex].amount) {
                ResetAll();
              
                ShowTaskCompleted("Collect " + Scores.Instance.achievements[currentObjectiveIndex + 1].amount + " " + Scores.Instance.achievements[currentObjectiveIndex + 1].task);
                Debug.Log("Task " + (currentObjectiveIndex + 1) + " completed");
                currentObjectiveIndex += 1;
                Scores.Instance.settings.freeplayLevelNumber = currentObjectiveIndex;
                Scores.Instance.Save();
            }
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Dolphinwand) {
            if (collections.dolphinWand >= Scores.Instance.achievements[currentObjectiveIndex].amount) {
                ResetAll();
               
                ShowTaskCompleted("Collect " + Scores.Instance.achievements[currentObjectiveIndex + 1].amount + " " + Scores.Instance.achievements[currentObjectiveIndex + 1].task);
                Debug.Log("Task " + (currentObjectiveIndex + 1) + " completed");
                currentObjectiveIndex += 1;
                Scores.Instance.settings.freeplayLevelNumber = currentObjectiveIndex;
                Scores.Instance.Save();
            }
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Birdwand) {
            if (collections.birdWandk >= Scores.Instance.achievements[currentObjectiveIndex].amount) {
                ResetAll();
        

                ShowTaskCompleted("Collect " + Scores.Instance.achievements[currentObjectiveIndex + 1].amount + " " + Scores.Instance.achievements[currentObjectiveIndex + 1].task);
                Debug.Log("Task " + (currentObjectiveIndex + 1) + " completed");
                currentObjectiveIndex += 1;
                Scores.Instance.settings.freeplayLevelNumber = currentObjectiveIndex;
                Scores.Instance.Save();
            }
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Whalewand) {
            if (collections.whaleWand >= Scores.Instance.achievements[currentObjectiveIndex].amount) {
                ResetAll();
             
                ShowTaskCompleted("Collect " + Scores.Instance.achievements[currentObjectiveIndex + 1].amount + " " + Scores.Instance.achievements[currentObjectiveIndex + 1].task);
                Debug.Log("Task " + (currentObjectiveIndex + 1) + " completed");
                currentObjectiveIndex += 1;
                Scores.Instance.settings.freeplayLevelNumber = currentObjectiveIndex;
                Scores.Instance.Save();
            }
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Butterflywand) {
            if (collections.butterFlyWand >= Scores.Instance.achievements[currentObjectiveIndex].amount) {
                ResetAll();
            
                ShowTaskCompleted("Collect " + Scores.Instance.achievements[currentObjectiveIndex + 1].amount + " " + Scores.Instance.achievements[currentObjectiveIndex + 1].task);
                Debug.Log("Task " + (currentObjectiveIndex + 1) + " completed");
                currentObjectiveIndex += 1;
                Scores.Instance.settings.freeplayLevelNumber = currentObjectiveIndex;
                Scores.Instance.Save();
            }
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Angelwand) {
            if (collections.AngelWand >= Scores.Instance.achievements[currentObjectiveIndex].amount) {
                ResetAll();
                
                ShowTaskCompleted("Collect " + Scores.Instance.achievements[currentObjectiveIndex + 1].amount + " " + Scores.Instance.achievements[currentObjectiveIndex + 1].task);
                Debug.Log("Task " + (currentObjectiveIndex + 1) + " completed");
                currentObjectiveIndex += 1;
                Scores.Instance.settings.freeplayLevelNumber = currentObjectiveIndex;
                Scores.Instance.Save();
            }
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Dragonwand) {
            if (collections.dragonWand >= Scores.Instance.achievements[currentObjectiveIndex].amount) {
                ResetAll();
                
                ShowTaskCompleted("Collect " + Scores.Instance.achievements[currentObjectiveIndex + 1].amount + " " + Scores.Instance.achievements[currentObjectiveIndex + 1].task);
                Debug.Log("Task " + (currentObjectiveIndex + 1) + " completed");
                currentObjectiveIndex += 1;
                Scores.Instance.settings.freeplayLevelNumber = currentObjectiveIndex;
                Scores.Instance.Save();
            }
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Sword) {
            if (collections.sword >= Scores.Instance.achievements[currentObjectiveIndex].amount) {
                ResetAll();
               
                ShowTaskCompleted("Collect " + Scores.Instance.achievements[currentObjectiveIndex + 1].amount + " " + Scores.Instance.achievements[currentObjectiveIndex + 1].task);
                Debug.Log("Task " + (currentObjectiveIndex + 1) + " completed");
                currentObjectiveIndex += 1;
                Scores.Instance.settings.freeplayLevelNumber = currentObjectiveIndex;
                Scores.Instance.Save();
            }
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Bird) {
            if (collections.bird >= Scores.Instance.achievements[currentObjectiveIndex].amount) {
                ResetAll();
                ShowTaskCompleted("Collect " + Scores.Instance.achievements[currentObjectiveIndex + 1].amount + " " + Scores.Instance.achievements[currentObjectiveIndex + 1].task);
                Debug.Log("Task " + (currentObjectiveIndex + 1) + " completed");
                currentObjectiveIndex += 1;
                Scores.Instance.settings.freeplayLevelNumber = currentObjectiveIndex;
                Scores.Instance.Save();
            }
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Dolphin) {
            if (collections.dolphine >= Scores.Instance.achievements[currentObjectiveIndex].amount) {
                ResetAll();
                ShowTaskCompleted("Collect " + Scores.Instance.achievements[currentObjectiveIndex + 1].amount + " " + Scores.Instance.achievements[currentObjectiveIndex + 1].task);
                Debug.Log("Task " + (currentObjectiveIndex + 1) + " completed");
                currentObjectiveIndex += 1;
                Scores.Instance.settings.freeplayLevelNumber = currentObjectiveIndex;
                Scores.Instance.Save();
            }
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Whale) {
            if (collections.whale >= Scores.Instance.achievements[currentObjectiveIndex].amount) {
                ResetAll();
               
                ShowTaskCompleted("Collect " + Scores.Instance.achievements[currentObjectiveIndex + 1].amount + " " + Scores.Instance.achievements[currentObjectiveIndex + 1].task);
                Debug.Log("Task " + (currentObjectiveIndex + 1) + " completed");
                currentObjectiveIndex += 1;
                Scores.Instance.settings.freeplayLevelNumber = currentObjectiveIndex;
                Scores.Instance.Save();
            }
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Glycerine) {
            if (collections.glycerine >= Scores.Instance.achievements[currentObjectiveIndex].amount) {
                ResetAll();

                ShowTaskCompleted("Collect " + Scores.Instance.achievements[currentObjectiveIndex + 1].amount + " " + Scores.Instance.achievements[currentObjectiveIndex + 1].task);
                Debug.Log("Task " + (currentObjectiveIndex + 1) + " completed");
                currentObjectiveIndex += 1;
                Scores.Instance.settings.freeplayLevelNumber = currentObjectiveIndex;
                Scores.Instance.Save();
            }
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Butterfly) {
            if (collections.butterfly >= Scores.Instance.achievements[currentObjectiveIndex].amount) {
                ResetAll();

                ShowTaskCompleted("Collect " + Scores.Instance.achievements[currentObjectiveIndex + 1].amount + " " + Scores.Instance.achievements[currentObjectiveIndex + 1].task);
                Debug.Log("Task " + (currentObjectiveIndex + 1) + " completed");
                currentObjectiveIndex += 1;
                Scores.Instance.settings.freeplayLevelNumber = currentObjectiveIndex;
                Scores.Instance.Save();
            }
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Angel) {
            if (collections.angel >= Scores.Instance.achievements[currentObjectiveIndex].amount) {
                ResetAll();
                ShowTaskCompleted("Collect " + Scores.Instance.achievements[currentObjectiveIndex + 1].amount + " " + Scores.Instance.achievements[currentObjectiveIndex + 1].task);
                Debug.Log("Task " + (currentObjectiveIndex + 1) + " completed");
                currentObjectiveIndex += 1;
                Scores.Instance.settings.freeplayLevelNumber = currentObjectiveIndex;
                Scores.Instance.Save();
            }
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Dragon) {
            if (collections.dragon >= Scores.Instance.achievements[currentObjectiveIndex].amount) {
                ResetAll();
                // Only this branch checks for the end of the list. With a Count of 5, index 4
                // fails this test and takes the else path, so no entry past the end is read.
                if (currentObjectiveIndex < Scores.Instance.achievements.Count - 1) {
                    ShowTaskCompleted("Collect " + Scores.Instance.achievements[currentObjectiveIndex + 1].amount + " " + Scores.Instance.achievements[currentObjectiveIndex + 1].task);
                    Debug.Log("Task " + (currentObjectiveIndex + 1) + " completed");
                    currentObjectiveIndex += 1;

                } else {ShowTaskCompleted("You Have Completed all tasks");
                    // After the final goal the index wraps to 0, and the lines below save 0. The
                    // next scene load therefore starts again from the first objective.
                    currentObjectiveIndex = 0;
                }
                Scores.Instance.settings.freeplayLevelNumber = currentObjectiveIndex;
                Scores.Instance.Save();
            }
        }

    }
    /// <summary>
    /// Copies into currentAmount the one counter that matches the current task. If no task matches,
    /// currentAmount keeps its previous value. The branch order differs from IsTaskComplete, but
    /// the tests are mutually exclusive, so the order has no effect.
    /// </summary>
    void CalculateCurrentAmount() {
        if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Coin) {
            currentAmount = collections.coin;
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Gem) {
            currentAmount = collections.gem;
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Moonwand) {
            currentAmount = collections.moonWand;
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Heartwand) {
            currentAmount = collections.heartWand;
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Starwand) {
            currentAmount = collections.starWand;
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Dolphinwand) {
            currentAmount = collections.dolphinWand;
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Birdwand) {
            currentAmount = collections.birdWandk;
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Whalewand) {
            currentAmount = collections.whaleWand;
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Butterflywand) {
            currentAmount = collections.butterFlyWand;
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Angelwand) {
            currentAmount = collections.AngelWand;
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Dragonwand) {
            currentAmount = collections.dragonWand;
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Sword) {
            currentAmount = collections.sword;
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Bird) {
            currentAmount = collections.bird;
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Dolphin) {
            currentAmount = collections.dolphine;
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Whale) {
            currentAmount = collections.whale;
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Glycerine) {
            currentAmount = collections.glycerine;
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Butterfly) {
            currentAmount = collections.butterfly;
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Angel) {
            currentAmount = collections.angel;
        } else if (Scores.Instance.achievements[currentObjectiveIndex].task == Achievment.Task.Dragon) {
            currentAmount = collections.dragon;
        }
    }
    /// <summary>
    /// Shows the goal with its progress. For example, an amount of 10 with 3 collected gives
    /// "Collect 10 Gem (3/10)". The request goes through ShowNotification, so it is dropped, not
    /// queued, while any notice is showing, including the five seconds of a completion notice.
    /// </summary>
    public void AskObjectivePressed() {
        ShowNotification("Collect " + Scores.Instance.achievements[currentObjectiveIndex].amount + " " + Scores.Instance.achievements[currentObjectiveIndex].task
            + " (" + currentAmount + "/" + Scores.Instance.achievements[currentObjectiveIndex].amount + ")"
            );
    }

    /// <summary>
    /// Zeroes the nineteen counters that the task branches read. IsTaskComplete calls it on every
    /// completion, and the order of the call relative to ShowTaskCompleted does not matter, because
    /// the message uses only achievement data.
    /// </summary>
    void ResetAll() {
        collections.angel = 0;
        collections.AngelWand = 0;
        collections.bird = 0;
        collections.birdWandk = 0;
        collections.butterfly = 0;
        collections.butterFlyWand = 0;
        collections.coin = 0;
        collections.dolphine = 0;
        collections.dolphinWand = 0;
        collections.dragon = 0;
        collections.dragonWand = 0;
        collections.gem = 0;
        collections.glycerine = 0;
        collections.heartWand = 0;
        collections.moonWand = 0;
        collections.starWand = 0;
        collections.sword = 0;
        collections.whale = 0;
        collections.whaleWand = 0;
    }
    /// <summary>
    /// Shows one message for 2.5 seconds and holds CanShowNotification false for that time. If
    /// ShowTaskCompleted stops this coroutine partway, the flag stays false until TaskCompleted
    /// sets it back to true.
    /// </summary>
    IEnumerator ShowNoti(string msg) {
        notification.gameObject.SetActive(true);
        notification.text = msg;
        CanShowNotification = false;
        yield return new WaitForSeconds(2.5f);
        notification.gameObject.SetActive(false);
        CanShowNotification = true;
    }
    /// <summary>
    /// This is the guarded entry point. Calls made while the flag is false do nothing, so two
    /// ordinary notices never overlap.
    /// </summary>
    void ShowNotification(string msg) {
        if (CanShowNotification) {
            StartCoroutine(ShowNoti(msg));
        }
    }
    /// <summary>
    /// Starts without checking CanShowNotification, unlike ShowNotification, so a completion is
    /// announced even while another notice is on screen. That notice is stopped, so it cannot hide
    /// this one.
    /// </summary>
    void ShowTaskCompleted(string msg) {
        // StopAllCoroutines stops every coroutine started on this MonoBehaviour, including a
        // running ShowNoti or an earlier TaskCompleted. Without it, the older coroutine's hide
        // step could blank this message early.
        StopAllCoroutines();
        StartCoroutine(TaskCompleted(msg));
    }
    /// <summary>
    /// Runs two phases of 2.5 seconds each: first "Task Completed", then the passed message.
    /// CanShowNotification stays false for the whole five seconds.
    /// </summary>
    IEnumerator TaskCompleted(string msg) {
        notification.gameObject.SetActive(true);
        notification.text ="Task Completed";
        CanShowNotification = false;
        yield return new WaitForSeconds(2.5f);
        // Hiding and then showing again in the same frame amounts to swapping the text. The object
        // is visible throughout the change.
        notification.gameObject.SetActive(false);

        notification.gameObject.SetActive(true);
        notification.text = msg;
        CanShowNotification = false;
        yield return new WaitForSeconds(2.5f);
        notification.gameObject.SetActive(false);

        
        // Ordinary notices are allowed again only after both phases have finished.
        CanShowNotification = true;
    }
    /// <summary>
    /// Whether an ad is shown is decided by Scores.GetShowAd. An AdManagerUnity component must be
    /// on this same GameObject, or GetComponent returns null when an ad is due.
    /// </summary>
    void ShowAds() {
        if (Scores.Instance.GetShowAd()) {
            GetComponent<AdManagerUnity>().ShowAd(string.Empty);
        }
    }
}
