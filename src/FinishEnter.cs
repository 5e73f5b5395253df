/*
 * Ends a level when the player's car reaches the finish trigger, but only after a cargo check and
 * a check that every checkpoint tagged in the scene reports itself passed. Start caches the
 * checkCollider component of each checkpoint object. OnTriggerEnter runs CanFinish and then either
 * starts the CEN coroutine or spawns a UI prefab that tells the player why finishing failed. CEN
 * can also be started through Hack; it first records the next level as opened via SetLevC, then
 * stops the car over a few seconds, shows the end-level UI and finally destroys the car. The cam
 * and tempCar fields must be filled before CEN runs, and both entry points do this.
 */
using UnityEngine;
using System.Collections;

public class FinishEnter : MonoBehaviour
{

    /// <summary>
    /// Camera object found by the PlayerCamera tag. It is looked up again on every trigger entry
    /// and in Hack, and CEN reads it to change the camera mode.
    /// </summary>
    GameObject cam;
    /// <summary>
    /// Root object of the finishing car. CEN brakes it, disables it and finally destroys it, so it
    /// must be set before the coroutine starts.
    /// </summary>
    GameObject tempCar;
    public Transform TimeOver;
    public Transform GruzRed; //красный груз - сообщение нужно больше груза

    /// <summary>
    /// Filled in Start with every object tagged checkCheckpoint. Its length is the number of
    /// checkpoints the player must pass, and it also selects the message branch in OnTriggerEnter.
    /// </summary>
    public GameObject[] checkCol;
    /// <summary>
    /// Holds the checkCollider of checkCol[i] at the same index i, so the fixed indexes used in
    /// OnTriggerEnter refer to positions in the tag search result.
    /// </summary>
    public checkCollider[] ras;
    /// <summary>
    /// When false, CanFinish never succeeds, and a player who reaches the finish gets the time-over
    /// message instead of a checkpoint message.
    /// </summary>
    public bool canFin = true;

    /// <summary>
    /// Scratch counter of passed checkpoints, reset on each CanFinish call.
    /// </summary>
    int comp;

    /// <summary>
    /// Set only when the cargo check fails. While it is true, OnTriggerEnter skips both the
    /// checkpoint and the time-over messages, because the cargo message has already been shown.
    /// </summary>
    bool lostGruz;

    void Start()
    {
        // The search happens once, so objects given the tag later are not included.
        checkCol = GameObject.FindGameObjectsWithTag("checkCheckpoint");
    
        // Sized to match checkCol so that index i in both arrays refers to the same checkpoint.
        ras = new checkCollider[checkCol.Length];
        for (int i = 0 ; i <  checkCol.Length ; i++){
            ras[i] = checkCol[i].GetComponent<checkCollider>();
        }

    }

    /// <summary>
    /// Decides whether the run may end. It has side effects: a failed cargo check sets lostGruz and
    /// spawns the UIRootNeedGruzRed prefab, so each call can add a message to the screen.
    /// </summary>
    bool CanFinish(){


    // The cargo check applies only when an object tagged PricTrigger exists. In a level without
    // one, finishing depends on the checkpoints and canFin alone.
    if(GameObject.FindGameObjectWithTag("PricTrigger") != null && !GameObject.FindGameObjectWithTag("PricTrigger").GetComponent<pricepTrigger>().AllGruzHere){
            lostGruz = true;
            Instantiate(Resources.Load("UIRootNeedGruzRed"));
            return false;
        }

        // Counts checkpoints whose checkeded flag is set. For example, with 5 checkpoints of which
        // 4 are flagged, comp ends at 4 and the method returns false.
        comp = 0;
        foreach(checkCollider res in ras){
            if(res.checkeded){
                comp ++;
            }
        }
        // With no tagged checkpoints both sides are 0, so only canFin decides.
        if(comp == checkCol.Length && canFin){
            return true;
        }
        return false;
    }

    /// <summary>
    /// Called by physics for any collider entering this trigger. The camera is looked up first so
    /// it is ready if CEN starts.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        cam = GameObject.FindGameObjectWithTag("PlayerCamera");
       
        // The tag is read from the entering collider's own transform, but the car used later is
        // that transform's root, so the tagged collider may sit on a child of the car.
        if (other.transform.tag.Equals("Player")) //если игрок въехал на финиш
        {
            tempCar = other.transform.root.gameObject;
            // CanFinish is evaluated once per entry. A failed cargo check inside it has already
            // spawned its own message.
            if(CanFinish()){  //если проехал все чекпоинты
                GetComponent<AudioSource>().Play(); //издает звук
                // Disabling the collider stops later entries from calling CanFinish or starting a
                // second CEN coroutine on the same car.
                transform.GetComponent<Collider>().enabled = false; //выключает тригер на время
                StartCoroutine(CEN(1f)); //скрипт, запускающий логику финиша

            }
            else if(!lostGruz){ // если не проехал - разные сообщения
                // Reached only when the cargo check passed, so the failure came either from
                // unpassed checkpoints or from canFin being false.
                if (canFin){


                
                    // Each count branch compares the kolch value of every checkpoint with ras[0]
                    // and requires one fixed entry to be above zero. When both hold, no message is
                    // spawned; otherwise UIRootNeedCheckpoint appears. For example, with 5
                    // checkpoints whose kolch values are 1,1,1,1,1 the player sees nothing, while
                    // 1,1,0,1,1 brings up the message.
                    if(checkCol.Length == 5){ //если всего 5 штук
                        if (ras[0].kolch == ras[1].kolch && ras[0].kolch == ras[2].kolch && ras[0].kolch == ras[3].kolch && ras[0].kolch == ras[4].kolch && ras[3].kolch>0){
                            //если первый и второй и третий и четвертый и пятый равны И между ними был еще один чекпоинт и ras[3] его засчитал 
                        }        
                        else{Instantiate(Resources.Load("UIRootNeedCheckpoint"));}
                    }
                    else if(checkCol.Length == 4){//если всего 4 штуки
                        // With 4 checkpoints, the entry that must be above zero is ras[2].
                        if (ras[0].kolch == ras[1].kolch && ras[0].kolch == ras[2].kolch && ras[0].kolch == ras[3].kolch && ras[2].kolch > 0){
                            //если первый и второй и третий и четвертый равны И между ними был еще один чекпоинт и ras[2] его засчитал 
                        }
                        else{Instantiate(Resources.Load("UIRootNeedCheckpoint"));}
                    }
                    else if(checkCol.Length == 6){ //если всего 6 штук
                        // With 6 checkpoints, the entry that must be above zero is ras[4].
                        if (ras[0].kolch == ras[1].kolch && ras[0].kolch == ras[2].kolch && ras[0].kolch == ras[3].kolch && ras[0].kolch == ras[4].kolch && ras[0].kolch == ras[5].kolch && ras[4].kolch>0){
                            //если первый и второй и третий и четвертый и пятый и шестой равны И между ними был еще один чекпоинт и ras[4] его засчитал 
                        }
                        else{Instantiate(Resources.Load("UIRootNeedCheckpoint"));}
                    }
                    else if(checkCol.Length == 7){ //ну дальше то же
                        // With 7 checkpoints, the entry that must be above zero is ras[5].
                        if (ras[0].kolch == ras[1].kolch && ras[0].kolch == ras[2].kolch && ras[0].kolch == ras[3].kolch && ras[0].kolch == ras[4].kolch && ras[0].kolch == ras[5].kolch && ras[0].kolch == ras[6].kolch && ras[5].kolch>0){

                        }
                        else{Instantiate(Resources.Load("UIRootNeedCheckpoint"));}
                    }
                    else if(checkCol.Length == 8){
                        // With 8 checkpoints, all eight values must match ras[0] and ras[5] must
                        // be above zero.
                        if (ras[0].kolch == ras[1].kolch && ras[0].kolch == ras[2].kolch && ras[0].kolch == ras[3].kolch && ras[0].kolch == ras[4].kolch && ras[0].kolch == ras[5].kolch && ras[0].kolch == ras[6].kolch && ras[0].kolch == ras[7].kolch && ras[5].kolch>0){

                        }
                        else{Instantiate(Resources.Load("UIRootNeedCheckpoint"));}
                    }
                    else{
                            // Checkpoint counts outside 4 to 8 have no comparison branch, so this
                            // message always appears for them.
                            Instantiate(Resources.Load("UIRootNeedCheckpoint"));
                            }
                

                }
                else{
                    // canFin is false here, so the time-over prefab is shown whatever the
                    // checkpoint state.
                    Instantiate(Resources.Load("UIRootTimeOver"));

                }
            }
        }
    }

	/// <summary>
	/// Starts the finish sequence without the trigger, the cargo check or the checkpoint check. The
	/// camera is looked up here because CEN needs it.
	/// </summary>
	public void Hack(){ //если нажали на чекпоинт последний и запустили выравнивание
		cam = GameObject.FindGameObjectWithTag("PlayerCamera");
		RCC_CarControllerV3[] cars =  FindObjectsOfType(typeof(RCC_CarControllerV3)) as RCC_CarControllerV3[];
		// tempCar ends up as the last RCC_CarControllerV3 returned by the search. If none is
		// found, it keeps whatever car an earlier trigger entry stored.
		foreach(RCC_CarControllerV3 car in cars){
			tempCar = car.gameObject;
		}
		// Unlike the OnTriggerEnter path, this path leaves the finish collider enabled.
		StartCoroutine(CEN(1f));
	}

    /// <summary>
    /// Runs the finish sequence in timed stages with waits of 0.5, 1, 1 and 1.5 seconds: progress
    /// saved, car handed from player to script, braking, input locked, end screen, dashboards
    /// removed, car destroyed.
    /// </summary>
    IEnumerator CEN(float waitingTime)
    {
        // Progress is saved first, before any wait, so it is stored even if the coroutine stops
        // later, for example when this object is destroyed.
        SetLevC();

        // Every lev19svetoforTimer in the scene has its pending Invoke calls cancelled, so their
        // scheduled callbacks no longer run after the finish.
        lev19svetoforTimer[] timers = FindObjectsOfType(typeof(lev19svetoforTimer)) as lev19svetoforTimer[];
        foreach(lev19svetoforTimer timer in timers){
            timer.CancelInvoke();
        }
        // Clearing playerCar detaches the camera from the car before its engine is killed. cam
        // must already be set, which OnTriggerEnter and Hack ensure.
        cam.GetComponent<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.TPShigher;
        cam.GetComponent<RCC_Camera>().playerCar = null;
        tempCar.GetComponent<RCC_CarControllerV3>().KillEnginem();
        yield return new WaitForSeconds(0.5f);

        // Speed is the rigidbody speed times 3.6, which is km/h if one unit is a metre, and brake
        // strength grows with speed. For example, 7 units/s gives 25.2, which falls in the 20 to
        // 30 band and sets brakeInput to 0.7. 2 units/s gives 7.2 and only 0.1.
        if(tempCar.GetComponent<Rigidbody>().velocity.magnitude * 3.6f > 30){ //скорость машины*3.6 если больше 30
            tempCar.GetComponent<RCC_CarControllerV3>().brakeInput = 1; //тормозит 100%
        }else{
        if(tempCar.GetComponent<Rigidbody>().velocity.magnitude * 3.6f > 20){
            tempCar.GetComponent<RCC_CarControllerV3>().brakeInput = 0.7f;
        }
        else if(tempCar.GetComponent<Rigidbody>().velocity.magnitude * 3.6f > 10){
            tempCar.GetComponent<RCC_CarControllerV3>().brakeInput = 0.3f;
        }
        else{tempCar.GetComponent<RCC_CarControllerV3>().brakeInput = 0.1f;}
        }


        // Braking runs for one second before control is taken away from the car.
        yield return new WaitForSeconds(1f);
        tempCar.GetComponent<RCC_CarControllerV3>().canControl = false;
        //реклама онли дефаулт
        if(PlayerPrefs.GetInt("ShowAd") == 0 && PlayerPrefs.GetInt("ShowAdpressed") == 0){ //UltimateMobileToolkit
            UM_AdManager.ShowInterstitialAd();
        }

        // The end-level UI is loaded by resource name and spawned while the car is still present.
        Instantiate(Resources.Load("UIRootEndLevel"));
        yield return new WaitForSeconds(1f);

        // One second after the end screen appears, every dashboard is destroyed together with its
        // GameObject.
        RCC_NGUIDashboardDisplay[] dashboards =  FindObjectsOfType(typeof(RCC_NGUIDashboardDisplay)) as RCC_NGUIDashboardDisplay[];

        foreach(RCC_NGUIDashboardDisplay dashboard in dashboards){
            Destroy(dashboard.gameObject); //убирает спидометр
        }
        // The car object is destroyed last, after a further 1.5 seconds.
        yield return new WaitForSeconds(1.5f);
        Destroy(tempCar);
    }

    /// <summary>
    /// Maps the current scene name levelN, for N from 1 to 100, to the key OpeneDlevel{N+1} and
    /// stores 1 in it. For example, level7 writes OpeneDlevel8 and level100 writes OpeneDlevel101.
    /// Any other scene name writes nothing. Keys are only ever set to 1 here, so finishing a level
    /// again changes nothing.
    /// </summary>
    void SetLevC(){     //Сохраняет пройденные уровни 

    // The comparison is exact and case-sensitive, so a scene named Level1 matches no branch.
    if(Application.loadedLevelName == "level1"){
            PlayerPrefs.SetInt("OpeneDlevel2",1);
        }
        else if(Application.loadedLevelName == "level2"){
            PlayerPrefs.SetInt("OpeneDlevel3",1);
        }
        else if(Application.loadedLevelName == "level3"){
            PlayerPrefs.SetInt("OpeneDlevel4",1);

        }
        else if(Application.loadedLevelName == "level4"){
            PlayerPrefs.SetInt("OpeneDlevel5",1);

        }
        else if(Application.loadedLevelName == "level5"){
            PlayerPrefs.SetInt("OpeneDlevel6",1);

        }
        else if(Application.loadedLevelName == "level6"){
            PlayerPrefs.SetInt("OpeneDlevel7",1);

        }
        else if(Application.loadedLevelName == "level7"){
            PlayerPrefs.SetInt("OpeneDlevel8",1);

        }
        else if(Application.loadedLevelName == "level8"){
            PlayerPrefs.SetInt("OpeneDlevel9",1);

        }
        else if(Application.loadedLevelName == "level9"){
            PlayerPrefs.SetInt("OpeneDlevel10",1);

        }
        else if(Application.loadedLevelName == "level10"){
            PlayerPrefs.SetInt("OpeneDlevel11",1);

        }
        else if(Application.loadedLevelName == "level11"){
            PlayerPrefs.SetInt("OpeneDlevel12",1);

        }
        else if(Application.loadedLevelName == "level12"){
            PlayerPrefs.SetInt("OpeneDlevel13",1);

        }
        else if(Application.loadedLevelName == "level13"){
            PlayerPrefs.SetInt("OpeneDlevel14",1);

        }
        else if(Application.loadedLevelName == "level14"){
            PlayerPrefs.SetInt("OpeneDlevel15",1);

        }
        else if(Application.loadedLevelName == "level15"){
            PlayerPrefs.SetInt("OpeneDlevel16",1);

        }
        else if(Application.loadedLevelName == "level16"){
            PlayerPrefs.SetInt("OpeneDlevel17",1);

        }
        else if(Application.loadedLevelName == "level17"){
            PlayerPrefs.SetInt("OpeneDlevel18",1);

        }
        else if(Application.loadedLevelName == "level18"){
            PlayerPrefs.SetInt("OpeneDlevel19",1);

        }
        else if(Application.loadedLevelName == "level19"){
            PlayerPrefs.SetInt("OpeneDlevel20",1);

        }
        else if(Application.loadedLevelName == "level20"){
            PlayerPrefs.SetInt("OpeneDlevel21",1);

        }
        else if(Application.loadedLevelName == "level21"){
            PlayerPrefs.SetInt("OpeneDlevel22",1);

        }
        else if(Application.loadedLevelName == "level22"){
            PlayerPrefs.SetInt("OpeneDlevel23",1);

        }
        else if(Application.loadedLevelName == "level23"){
            PlayerPrefs.SetInt("OpeneDlevel24",1);

        }
        else if(Application.loadedLevelName == "level24"){
            PlayerPrefs.SetInt("OpeneDlevel25",1);

        }
        else if(Application.loadedLevelName == "level25"){
            PlayerPrefs.SetInt("OpeneDlevel26",1);

        }
        else if(Application.loadedLevelName == "level26"){
            PlayerPrefs.SetInt("OpeneDlevel27",1);

        }
        else if(Application.loadedLevelName == "level27"){
            PlayerPrefs.SetInt("OpeneDlevel28",1);

        }
        else if(Application.loadedLevelName == "level28"){
            PlayerPrefs.SetInt("OpeneDlevel29",1);

        }
        else if(Application.loadedLevelName == "level29"){
            PlayerPrefs.SetInt("OpeneDlevel30",1);

        }
        else if(Application.loadedLevelName == "level30"){
            PlayerPrefs.SetInt("OpeneDlevel31",1);

        }
        else if(Application.loadedLevelName == "level31"){
            PlayerPrefs.SetInt("OpeneDlevel32",1);

        }
        else if(Application.loadedLevelName == "level32"){
            PlayerPrefs.SetInt("OpeneDlevel33",1);

        }
        else if(Application.loadedLevelName == "level33"){
            PlayerPrefs.SetInt("OpeneDlevel34",1);

        }
        else if(Application.loadedLevelName == "level34"){
            PlayerPrefs.SetInt("OpeneDlevel35",1);

        }
        else if(Application.loadedLevelName == "level35"){
            PlayerPrefs.SetInt("OpeneDlevel36",1);

        }
        else if(Application.loadedLevelName == "level36"){
            PlayerPrefs.SetInt("OpeneDlevel37",1);

        }
        else if(Application.loadedLevelName == "level37"){
            PlayerPrefs.SetInt("OpeneDlevel38",1);

        }
        else if(Application.loadedLevelName == "level38"){
            PlayerPrefs.SetInt("OpeneDlevel39",1);

        }
        else if(Application.loadedLevelName == "level39"){
            PlayerPrefs.SetInt("OpeneDlevel40",1);

        }
        else if(Application.loadedLevelName == "level40"){
            PlayerPrefs.SetInt("OpeneDlevel41",1);

        }
        else if(Application.loadedLevelName == "level41"){
            PlayerPrefs.SetInt("OpeneDlevel42",1);

        }
        else if(Application.loadedLevelName == "level42"){
            PlayerPrefs.SetInt("OpeneDlevel43",1);

        }
        else if(Application.loadedLevelName == "level43"){
            PlayerPrefs.SetInt("OpeneDlevel44",1);

        }
        else if(Application.loadedLevelName == "level44"){
            PlayerPrefs.SetInt("OpeneDlevel45",1);

        }
        else if(Application.loadedLevelName == "level45"){
            PlayerPrefs.SetInt("OpeneDlevel46",1);

        }
        else if(Application.loadedLevelName == "level46"){
            PlayerPrefs.SetInt("OpeneDlevel47",1);

        }
        else if(Application.loadedLevelName == "level47"){
            PlayerPrefs.SetInt("OpeneDlevel48",1);

        }
        else if(Application.loadedLevelName == "level48"){
            PlayerPrefs.SetInt("OpeneDlevel49",1);

        }
        else if(Application.loadedLevelName == "level49"){
            PlayerPrefs.SetInt("OpeneDlevel50",1);

        }
        else if(Application.loadedLevelName == "level50"){
            PlayerPrefs.SetInt("OpeneDlevel51",1);

        }
        else if(Application.loadedLevelName == "level51"){
            PlayerPrefs.SetInt("OpeneDlevel52",1);

        }
        else if(Application.loadedLevelName == "level52"){
            PlayerPrefs.SetInt("OpeneDlevel53",1);

        }
        else if(Application.loadedLevelName == "level53"){
            PlayerPrefs.SetInt("OpeneDlevel54",1);

        }
        else if(Application.loadedLevelName == "level54"){
            PlayerPrefs.SetInt("OpeneDlevel55",1);

        }
        else if(Application.loadedLevelName == "level55"){
            PlayerPrefs.SetInt("OpeneDlevel56",1);

        }
        else if(Application.loadedLevelName == "level56"){
            PlayerPrefs.SetInt("OpeneDlevel57",1);

        }
        else if(Application.loadedLevelName == "level57"){
            PlayerPrefs.SetInt("OpeneDlevel58",1);

        }
        else if(Application.loadedLevelName == "level58"){
            PlayerPrefs.SetInt("OpeneDlevel59",1);

        }
        else if(Application.loadedLevelName == "level59"){
            PlayerPrefs.SetInt("OpeneDlevel60",1);

        }
        else if(Application.loadedLevelName == "level60"){
            PlayerPrefs.SetInt("OpeneDlevel61",1);

        }
        else if(Application.loadedLevelName == "level61"){
            PlayerPrefs.SetInt("OpeneDlevel62",1);

        }
        else if(Application.loadedLevelName == "level62"){
            PlayerPrefs.SetInt("OpeneDlevel63",1);

        }
        else if(Application.loadedLevelName == "level63"){
            PlayerPrefs.SetInt("OpeneDlevel64",1);

        }
        else if(Application.loadedLevelName == "level64"){
            PlayerPrefs.SetInt("OpeneDlevel65",1);

        }
        else if(Application.loadedLevelName == "level65"){
            PlayerPrefs.SetInt("OpeneDlevel66",1);

        }
        else if(Application.loadedLevelName == "level66"){
            PlayerPrefs.SetInt("OpeneDlevel67",1);

        }
        else if(Application.loadedLevelName == "level67"){
            PlayerPrefs.SetInt("OpeneDlevel68",1);

        }
        else if(Application.loadedLevelName == "level68"){
            PlayerPrefs.SetInt("OpeneDlevel69",1);

        }
        else if(Application.loadedLevelName == "level69"){
            PlayerPrefs.SetInt("OpeneDlevel70",1);

        }
        else if(Application.loadedLevelName == "level70"){
            PlayerPrefs.SetInt("OpeneDlevel71",1);

        }
        else if(Application.loadedLevelName == "level71"){
            PlayerPrefs.SetInt("OpeneDlevel72",1);

        }
        else if(Application.loadedLevelName == "level72"){
            PlayerPrefs.SetInt("OpeneDlevel73",1);

        }
        else if(Application.loadedLevelName == "level73"){
            PlayerPrefs.SetInt("OpeneDlevel74",1);

        }
        else if(Application.loadedLevelName == "level74"){
            PlayerPrefs.SetInt("OpeneDlevel75",1);

        }
        else if(Application.loadedLevelName == "level75"){
            PlayerPrefs.SetInt("OpeneDlevel76",1);

        }
        else if(Application.loadedLevelName == "level76"){
            PlayerPrefs.SetInt("OpeneDlevel77",1);

        }
        else if(Application.loadedLevelName == "level77"){
            PlayerPrefs.SetInt("OpeneDlevel78",1);

        }
        else if(Application.loadedLevelName == "level78"){
            PlayerPrefs.SetInt("OpeneDlevel79",1);

        }
        else if(Application.loadedLevelName == "level79"){
            PlayerPrefs.SetInt("OpeneDlevel80",1);

        }
        else if(Application.loadedLevelName == "level80"){
            PlayerPrefs.SetInt("OpeneDlevel81",1);

        }
        else if(Application.loadedLevelName == "level81"){
            PlayerPrefs.SetInt("OpeneDlevel82",1);

        }
        else if(Application.loadedLevelName == "level82"){
            PlayerPrefs.SetInt("OpeneDlevel83",1);

        }
        else if(Application.loadedLevelName == "level83"){
            PlayerPrefs.SetInt("OpeneDlevel84",1);

        }
        else if(Application.loadedLevelName == "level84"){
            PlayerPrefs.SetInt("OpeneDlevel85",1);

        }
        else if(Application.loadedLevelName == "level85"){
            PlayerPrefs.SetInt("OpeneDlevel86",1);

        }
        else if(Application.loadedLevelName == "level86"){
            PlayerPrefs.SetInt("OpeneDlevel87",1);

        }
        else if(Application.loadedLevelName == "level87"){
            PlayerPrefs.SetInt("OpeneDlevel88",1);

        }
        else if(Application.loadedLevelName == "level88"){
            PlayerPrefs.SetInt("OpeneDlevel89",1);

        }
        else if(Application.loadedLevelName == "level89"){
            PlayerPrefs.SetInt("OpeneDlevel90",1);

        }
        else if(Application.loadedLevelName == "level90"){
            PlayerPrefs.SetInt("OpeneDlevel91",1);

        }
        else if(Application.loadedLevelName == "level91"){
            PlayerPrefs.SetInt("OpeneDlevel92",1);

        }
        else if(Application.loadedLevelName == "level92"){
            PlayerPrefs.SetInt("OpeneDlevel93",1);

        }
        else if(Application.loadedLevelName == "level93"){
            PlayerPrefs.SetInt("OpeneDlevel94",1);

        }
        else if(Application.loadedLevelName == "level94"){
            PlayerPrefs.SetInt("OpeneDlevel95",1);

        }
        else if(Application.loadedLevelName == "level95"){
            PlayerPrefs.SetInt("OpeneDlevel96",1);

        }
        else if(Application.loadedLevelName == "level96"){
            PlayerPrefs.SetInt("OpeneDlevel97",1);

        }
        else if(Application.loadedLevelName == "level97"){
            PlayerPrefs.SetInt("OpeneDlevel98",1);

        }
        else if(Application.loadedLevelName == "level98"){
            PlayerPrefs.SetInt("OpeneDlevel99",1);

        }
        else if(Application.loadedLevelName == "level99"){
            PlayerPrefs.SetInt("OpeneDlevel100",1);

        }
        else if(Application.loadedLevelName == "level100"){
            PlayerPrefs.SetInt("OpeneDlevel101",1);

        }
    }

}
