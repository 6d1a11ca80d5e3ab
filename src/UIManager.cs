/*
 * Drives the menu and in-game UI. Each transition switches among the main, option, high-score,
 * play, pause, game-over and win panels, and sets the time scale, the two enemy spawners and the
 * player to match. Settings and best scores are kept in PlayerPrefs under "Audio", "Move", "Mode",
 * "ScoreClassic" and "ScoreFreeStyle". A mode button stores Mode and calls OnStartGame. The first
 * start plays an intro tween that ends in Start1 and DefaultMain, while restarts skip it through
 * playIntro. Pause and game over wait for an interstitial ad's callback before freezing time, and
 * HUD setters update score, health, level and power-up timers.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIManager : MonoBehaviour {

    /// <summary>
    /// Best-score texts on the high-score panel, filled from PlayerPrefs in Start and again in
    /// PressedButtonHighScore.
    /// </summary>
    public Text scoreClassic;
    public Text scoreFreeStyle;
    public GameObject touchMoveOptionPanel;
    public GameObject directMoveOptionPanel;
    public GameObject mainPanel, optionPanel, highScorePanel; //Panel
    public Slider audioSlider; 
    public PlaneController player; //player
    public GenEnemy genEnemy_Left;
    public GenEnemy genEnemy_Right;
    /// <summary>
    /// Fill images: healthBar shows the player's health fraction, and each countDown image is set
    /// by its ActiveCountDown method and reset to full by its DeactiveCountDown method.
    /// </summary>
    public Image healthBar,
                 coundDownItem, 
                 countDownAim, 
                 countDownDantoa, 
                 countDownLaser, 
                 countDownShield, 
                 countDownMagnet;
    public Text scoreText, 
                levelText, 
                scoreTextGameOverPanel, 
                levelTextGameOverPanel, 
                levelTextPlayPanel, //HUD panel level
                LevelObj, //UI object
                scoreTextWinPanel;
    public Image sound, sound1;
    public GameObject playPanel;
    public GameObject winPanel, 
                      gameOverPanel, 
                      pausePanel,
                      completeLevel,//effect complete level
                      healthObj, //thanh mau mario
                      countDownItemObj, //thoi gian powerup
                      touchMove,
                      directMove,
                      bgLevel; //nen trang khi qua man
    public Sprite activeSound ,deactiveSound; // hinh audio
    public Scroll scrollBg;//nen cuon
    /// <summary>
    /// Menu transforms that EffectChangeScene slides away and DefaultMain moves back by the same
    /// distances.
    /// </summary>
    public Transform trnPlayer,trnTitle,trnBtnClassic,trnBtnFreeStyle,trnBtnOther;
    private Vector3 posPlayer;
    public GameObject goEffPlayer;
    public Button btnShowVideo;

    /// <summary>
    /// When true, the next OnStartGame plays the intro tween. OnRestartGame clears it so the
    /// restart starts at once, and OnStartGame sets it back.
    /// </summary>
    private bool playIntro= true;
    
     /// <summary>
     /// Assigned in Awake, so it holds the instance whose Awake ran last.
     /// </summary>
     public static UIManager Instance {get; private set;}
     

    private void Awake(){
        Instance = this;
    }

     // Use this for initialization
    void Start () {
        // GetInt returns 0 for a key never written, so on the first run the volume defaults to 1
        // and the flag stops this from running again.
        if(PlayerPrefs.GetInt("IsSetAudio")==0){
            PlayerPrefs.SetFloat("Audio",1);
            PlayerPrefs.SetInt("IsSetAudio",1);
        }
        // Concatenating with string.Empty turns the stored int into display text.
        scoreClassic.text = string.Empty + PlayerPrefs.GetInt("ScoreClassic");
        scoreFreeStyle.text = string.Empty + PlayerPrefs.GetInt("ScoreFreeStyle");
        // Move 0, which is also the value when never set, selects direct control; 1 selects touch
        // control. Both the option panel highlight and the in-game control follow it.
        if (PlayerPrefs.GetInt("Move") == 0) { //dat dieu khien
            directMoveOptionPanel.SetActive(true);
            touchMoveOptionPanel.SetActive(false);
            directMove.SetActive(true);
            touchMove.SetActive(false);
        }
        else {
            directMoveOptionPanel.SetActive(false);
            touchMoveOptionPanel.SetActive(true);
            directMove.SetActive(false);
            touchMove.SetActive(true);
        }
        // Any stored volume above 0 counts as sound on, for both icons.
        if (PlayerPrefs.GetFloat("Audio") > 0) {
            sound.sprite = activeSound;
            sound1.sprite = activeSound;
        }
        else {
            sound.sprite = deactiveSound;
            sound1.sprite = deactiveSound;
        }
        audioSlider.value = PlayerPrefs.GetFloat("Audio");
    }

    
        /// <summary>
        /// The default 0.2 is the in-game scroll speed; OnStartGame uses 1 while the intro plays.
        /// </summary>
        public void SetScrollBG(float speed = 0.2f){
            scrollBg.speed = speed;
        }
    
        /// <summary>
        /// Moves each menu transform back by exactly the distance EffectChangeScene tweened it:
        /// title 500 down, bottom buttons 800 up, side buttons 800 each way, player 1500 down. The
        /// menu therefore sits at its layout positions, hidden, for the next return home. This is
        /// correct only after the tweens have finished, which holds because it runs from the player
        /// tween's completion.
        /// </summary>
        void DefaultMain(){
            print("=> 01");
            mainPanel.SetActive(false);
            goEffPlayer.SetActive(false);
            trnTitle.localPosition+=new Vector3(0f,-500);
            trnBtnOther.localPosition+=new Vector3(0f,800);
            trnBtnClassic.localPosition+=new Vector3(800,0f);
            trnBtnFreeStyle.localPosition+=new Vector3(-800,0f);
            trnPlayer.localPosition += new Vector3(0,-1500);
        }

        /// <summary>
        /// The title and button tweens take 0.3 s and finish long before the 3 s player tween,
        /// whose completion callback relies on all of them being at their end positions.
        /// </summary>
        void EffectChangeScene(){
            goEffPlayer.SetActive(true);
            trnTitle.DOLocalMoveY(trnTitle.localPosition.y+500f,0.3f);
            trnBtnOther.DOLocalMoveY(trnBtnOther.localPosition.y-800f,0.3f);
            trnBtnClassic.DOLocalMoveX(trnBtnClassic.localPosition.x-800f,0.3f);
            trnBtnFreeStyle.DOLocalMoveX(trnBtnFreeStyle.localPosition.x+800f,0.3f);
            // Order on completion: set up play, drop the scroll from the intro's 1 back to 0.2,
            // then restore the hidden menu layout.
            trnPlayer.DOLocalMoveY(trnPlayer.localPosition.y+1500,3).SetEase(Ease.InOutExpo).OnComplete(()=>{
                    Start1();
                    SetScrollBG();
                    DefaultMain();
            });
            
        }

        /// <summary>
        /// Starts a fresh run: level and coin go to 0, the time scale returns to 1, the spawners
        /// are enabled and the player is restarted. The level background is shown only in Classic
        /// (Mode 0), and the end-game flag is cleared.
        /// </summary>
        void Start1(){
            Time.timeScale = 1;
            genEnemy_Left.level = 0;
            genEnemy_Right.level = 0;
            player.coin = 0;
            genEnemy_Right.gameObject.SetActive(true);
            genEnemy_Left.gameObject.SetActive(true);
            player.OnStart();
            if (PlayerPrefs.GetInt("Mode") == 0) {
                bgLevel.SetActive(true);
            }
            else {
                bgLevel.SetActive(false);
            }
            playPanel.SetActive(true);
            gameOverPanel.SetActive(false);
            winPanel.SetActive(false);
            pausePanel.SetActive(false);
            Manager.Instance.isEndGame = false;

            print("=> 02");
            mainPanel.SetActive(false);
            highScorePanel.SetActive(false);
            optionPanel.SetActive(false);
        }

        /// <summary>
        /// With the intro, Start1 runs only when the 3 s player tween completes, with the
        /// background scrolling at 1 until then. Without it, play starts at once and playIntro is
        /// re-armed so a later start from the menu plays the intro again.
        /// </summary>
        public void OnStartGame(){
            if(playIntro){
                SetScrollBG(1);
                EffectChangeScene();
            }
            else{
                SetScrollBG();
                Start1();
                playIntro =true;
            }

            
        }
    


	/// <summary>
	/// Same panel and spawner setup as Start1, but level and coin are left as they are, so the run
	/// carries on with its score.
	/// </summary>
	public void OnContinueGame(){
        Time.timeScale = 1;
        player.OnStart(); 
        playPanel.SetActive(true);
        gameOverPanel.SetActive(false);
        winPanel.SetActive(false);
        pausePanel.SetActive(false);
        print("=> 03");
        mainPanel.SetActive(false);
        highScorePanel.SetActive(false);
        optionPanel.SetActive(false);
        Manager.Instance.isEndGame = false;
        genEnemy_Right.gameObject.SetActive(true);
        genEnemy_Left.gameObject.SetActive(true);
    }
    /// <summary>
    /// Everything here runs in the ad callback, so the game keeps running until Advertisements
    /// invokes it.
    /// </summary>
    public void OnPauseGame(){
        Advertisements.Instance.ShowInterstitial(()=>{
            Time.timeScale = 0;
            player.GetComponent<ShakeCamera>().Shake(0.1f, -1); 
            playPanel.SetActive(false);
            gameOverPanel.SetActive(false);
            winPanel.SetActive(false);
            pausePanel.SetActive(true);
            print("=> 04");
            mainPanel.SetActive(false);
            highScorePanel.SetActive(false);
            optionPanel.SetActive(false);
        });
    }
    /// <summary>
    /// Only unfreezes time and swaps panels; the spawners and player are left as the pause found
    /// them.
    /// </summary>
    public void OnResumeGame(){
        Time.timeScale = 1;
        playPanel.SetActive(true);
        gameOverPanel.SetActive(false);
        winPanel.SetActive(false);
        pausePanel.SetActive(false);
        print("=> 05");
        mainPanel.SetActive(false);
        highScorePanel.SetActive(false);
        optionPanel.SetActive(false);
    }
    /// <summary>
    /// Clearing playIntro makes OnStartGame call Start1 immediately. DestroyGameObject then removes
    /// leftover enemies, items and bullets from the lost run.
    /// </summary>
    public void OnRestartGame(){ //khi thua chi choi lai man hien tai
        Time.timeScale = 1;
        playIntro = false;
        genEnemy_Left.level = 0;
        genEnemy_Right.level = 0;
        OnStartGame();
        player.coin = 0;
        player.OnStart();//player sống lại
        DestroyGameObject();
        genEnemy_Right.gameObject.SetActive(true);
        genEnemy_Left.gameObject.SetActive(true);
        levelText.gameObject.SetActive(false);
    }

    /// <summary>
    /// On Android the revive goes through a rewarded video with HoiSinh as its callback; on other
    /// platforms HoiSinh(true) is called directly.
    /// </summary>
    public void OnClickShowVideo(){
        if(Application.platform == RuntimePlatform.Android){
            Advertisements.Instance.ShowRewardedVideo(PlaneController.Instance.HoiSinh);
        }
        else{
            PlaneController.Instance.HoiSinh(true);
        }
    }
    /// <summary>
    /// Time keeps running until the ad callback fires. The callback saves the best score through
    /// SetScoreGameOverPanel and copies the HUD level onto the game-over panel.
    /// </summary>
    public void OnGameOver(){ 
        Advertisements.Instance.ShowInterstitial(()=>{
            Time.timeScale = 0;
            playPanel.SetActive(false);
            gameOverPanel.SetActive(true);
            winPanel.SetActive(false);
            pausePanel.SetActive(false);
            SetScoreGameOverPanel();
            levelTextGameOverPanel.text = levelTextPlayPanel.text;

        });
    }

    /// <summary>
    /// Clears the field and stops both spawners. In Classic it also shows the reached level. It
    /// then goes home through PressedButtonBack, which hides the game-over panel as well.
    /// </summary>
    public void GameOver2(){ //trang GameOver Panel
        DestroyGameObject();
        genEnemy_Right.gameObject.SetActive(false);
        genEnemy_Left.gameObject.SetActive(false);
        if (PlayerPrefs.GetInt("Mode") == 0)
        {
            LevelObj.gameObject.SetActive(true);
            SetLevelGameOverPanel();
        }
        else {
            LevelObj.gameObject.SetActive(false);
        }
        print("=> 06");
        mainPanel.SetActive(false);
        highScorePanel.SetActive(false);
        optionPanel.SetActive(false);
        PressedButtonBack();
    }

    /// <summary>
    /// The time scale is not changed here. The field is cleared, the player and spawners are
    /// switched off, and the best score is saved through SetScoreWinPanel.
    /// </summary>
    public void OnWinGame(){ //nhan panel win game
        playPanel.SetActive(false);
        gameOverPanel.SetActive(false);
        winPanel.SetActive(true);
        pausePanel.SetActive(false);
        player.gameObject.SetActive(false);
        DestroyGameObject();
        genEnemy_Right.gameObject.SetActive(false);
        genEnemy_Left.gameObject.SetActive(false);
        player.gameObject.SetActive(false);
        SetScoreWinPanel();
        print("=> 07");
        mainPanel.SetActive(false);
        highScorePanel.SetActive(false);
        optionPanel.SetActive(false);
    }
    /// <summary>
    /// The "levelAnim" bool stays set until a pause-panel restart or the home button clears it.
    /// </summary>
    public void OnCompleteLevel()//hoan thanh man
    {
        completeLevel.GetComponent<Animator>().SetBool("levelAnim", true);
        SetLevelText();
        levelText.gameObject.SetActive(true);
    }



    /// <summary>
    /// The best score for the current mode is replaced only by a strictly higher coin count. A tie
    /// writes nothing, and any Mode other than 0 or 1 saves nothing.
    /// </summary>
    public void SetScoreGameOverPanel(){ //score cua panel thua
        scoreTextGameOverPanel.text = string.Empty + player.coin;
        switch (PlayerPrefs.GetInt("Mode")) {
            case 0:
                if (player.coin > PlayerPrefs.GetInt("ScoreClassic")) {
                    PlayerPrefs.SetInt("ScoreClassic", player.coin);
                }
                break;
            case 1:
                if (player.coin > PlayerPrefs.GetInt("ScoreFreeStyle")) {
                    PlayerPrefs.SetInt("ScoreFreeStyle", player.coin);
                }
                break;
        }
    }
    
    /// <summary>
    /// Toggles mute: any positive volume, for example 0.4 from the slider, goes to 0, and 0 goes to
    /// full volume 1. The slider follows the new value.
    /// </summary>
    public void PressedButtonSound(){
        if (PlayerPrefs.GetFloat("Audio") > 0) {
            sound.sprite = deactiveSound;
            sound1.sprite = deactiveSound;
            PlayerPrefs.SetFloat("Audio", 0);
            AudioListener.volume = 0;
        }
        else { 
            sound.sprite = activeSound;
            sound1.sprite = activeSound;
            PlayerPrefs.SetFloat("Audio", 1);
            AudioListener.volume = 1;
        }
        audioSlider.value = PlayerPrefs.GetFloat("Audio");
    }
    /// <summary>
    /// Same switch as PressedTouchButtonOptionPanel, but without touching the time scale.
    /// </summary>
    public void PressedTouchButton() {
        PlayerPrefs.SetInt("Move", 1);
        directMove.SetActive(false);
        touchMove.SetActive(true);
        directMoveOptionPanel.SetActive(false);
        touchMoveOptionPanel.SetActive(true);
    }
    public void PressedDirectButton() {
        PlayerPrefs.SetInt("Move", 0);
        directMove.SetActive(true);
        touchMove.SetActive(false);
        directMoveOptionPanel.SetActive(true);
        touchMoveOptionPanel.SetActive(false);
    }
    /// <summary>
    /// Switches the spawners off before OnRestartGame switches them on again, and clears the level
    /// animation left from a completed level.
    /// </summary>
    public void RestartBtnPausePanel() {
        genEnemy_Right.gameObject.SetActive(false);
        genEnemy_Left.gameObject.SetActive(false);
        genEnemy_Left.level = 0;
        genEnemy_Right.level = 0;
        DestroyGameObject();
        completeLevel.GetComponent<Animator>().SetBool("levelAnim", false);
        Time.timeScale = 1;
        OnRestartGame();
    }
    public void RestartBtnGameOverPanel() {
        // The spawners are still active after a death; switching them off lets OnRestartGame's
        // SetActive(true) start them again, as on the pause panel.
        genEnemy_Right.gameObject.SetActive(false);
        genEnemy_Left.gameObject.SetActive(false);
        OnRestartGame();
    }
    /// <summary>
    /// Same best-score rule as SetScoreGameOverPanel, but writes the score to the win panel.
    /// </summary>
    public void SetScoreWinPanel() {
        scoreTextWinPanel.text = string.Empty + player.coin;
        switch (PlayerPrefs.GetInt("Mode")) {
            case 0:
                if (player.coin > PlayerPrefs.GetInt("ScoreClassic")) {
                    PlayerPrefs.SetInt("ScoreClassic", player.coin);
                }
                break;
            case 1:
                if (player.coin > PlayerPrefs.GetInt("ScoreFreeStyle")) {
                    PlayerPrefs.SetInt("ScoreFreeStyle", player.coin);
                }
                break;
        }
    }
    /// <summary>
    /// In Classic the bar fill is the player's current HP over its maximum; in FreeStyle the health
    /// display is hidden.
    /// </summary>
    public void SetHealthBarPlayPanel() {
        if (PlayerPrefs.GetInt("Mode") == 0) {
            healthObj.SetActive(true);
            healthBar.fillAmount = player.preHP / player.HPmax;
        }
        else {
            healthObj.SetActive(false);
        }
    }
    public void SetScorePlayPanel() { scoreText.text = string.Empty + player.coin;
    }
    /// <summary>
    /// Levels are zero-based, so level 4 shows "Level 5" and "05" on the HUD, while level 9 shows
    /// "10" with no padding.
    /// </summary>
    public void SetLevelText() {
        levelText.text = "Level " + (genEnemy_Left.level + 1);
        if (genEnemy_Left.level + 1 < 10)
        {
            levelTextPlayPanel.text = "0" + (genEnemy_Left.level + 1);
        }
        else {
            levelTextPlayPanel.text = string.Empty + (genEnemy_Left.level + 1);
        }
    }
    /// <summary>
    /// Uses the same zero-based to one-based shift as SetLevelText, without padding.
    /// </summary>
    public void SetLevelGameOverPanel() { levelTextGameOverPanel.text = string.Empty + (genEnemy_Left.level + 1);
    }
    /// <summary>
    /// Image.fillAmount is clamped to 0..1, so the time is shown as the remaining fraction of the
    /// power-up.
    /// </summary>
    public void ActiveCountDownItem(float time) { //hien thanh time powerup
        countDownItemObj.SetActive(true);
        coundDownItem.fillAmount = time;
    }
    public void ActiveCountDownAim(float time) { //hien thanh time aim direct
        countDownAim.gameObject.SetActive(true);
        countDownAim.fillAmount = time;
    }
    public void ActiveCountDownDantoa(float time) { //hien thanh time bullet
        countDownDantoa.gameObject.SetActive(true);
        countDownDantoa.fillAmount = time;
    }
    public void ActiveCountDownLaser(float time) { //hien thanh time laser
        countDownLaser.gameObject.SetActive(true);
        countDownLaser.fillAmount = time;
    }
    public void ActiveCountDownShield(float time) { //hien thanh time shield
        countDownShield.gameObject.SetActive(true);
        countDownShield.fillAmount = time;
    }
    public void ActiveCountDownMagnet(float time) { //hien thanh time magnet
        countDownMagnet.gameObject.SetActive(true);
        countDownMagnet.fillAmount = time;
    }


    /// <summary>
    /// Resetting the fill to 1 makes the bar start full the next time it is shown.
    /// </summary>
    public void DeactiveCountDownItem() { //tat thanh time powerup
        countDownItemObj.SetActive(false);
        coundDownItem.fillAmount = 1;
    }
    public void DeactiveCountDownAim() { //tat thanh time aim direct
        countDownAim.gameObject.SetActive(false);
        countDownAim.fillAmount = 1;
    }
    public void DeactiveCountDownDantoa() { //tat thanh time bullet direct
        countDownDantoa.gameObject.SetActive(false);
        countDownDantoa.fillAmount = 1;
    }
    public void DeactiveCountDownLaser() { //tat thanh time laser
        countDownLaser.gameObject.SetActive(false);
        countDownLaser.fillAmount = 1;
    }
    public void DeactiveCountDownShield() { //tat thanh time shield
        countDownShield.gameObject.SetActive(false);
        countDownShield.fillAmount = 1;
    }
    public void DeactiveCountDownMagnet() { //tat thanh time magnet
        countDownMagnet.gameObject.SetActive(false);
        countDownMagnet.fillAmount = 1;
    }



    /// <summary>
    /// Mode 0 is Classic and 1 is FreeStyle. The screen is logged to analytics before the game
    /// starts.
    /// </summary>
    public void PressedButtonClassic() {
        PlayerPrefs.SetInt("Mode", 0);
        GoogleAnalyticsV4.instance.LogScreen("Classic");
        OnStartGame();
    }
    public void PressedButtonFreestyle(){
        
            PlayerPrefs.SetInt("Mode", 1);
            GoogleAnalyticsV4.instance.LogScreen("FreeStyle");
            OnStartGame();
        
    }
    /// <summary>
    /// The best scores are read again because a finished run may have raised them since Start.
    /// </summary>
    public void PressedButtonHighScore()
    {
        print("=> 08");
        mainPanel.SetActive(false);
        highScorePanel.SetActive(true);
        optionPanel.SetActive(false);

        playPanel.SetActive(false);
        gameOverPanel.SetActive(false);
        winPanel.SetActive(false);
        pausePanel.SetActive(false);

        scoreClassic.text = string.Empty + PlayerPrefs.GetInt("ScoreClassic");
        scoreFreeStyle.text = string.Empty + PlayerPrefs.GetInt("ScoreFreeStyle");
    }
    public void PressedButtonSetting() {
        print("=> 10");
        mainPanel.SetActive(false);
        highScorePanel.SetActive(false);
        optionPanel.SetActive(true);

        playPanel.SetActive(false);
        gameOverPanel.SetActive(false);
        winPanel.SetActive(false);
        pausePanel.SetActive(false);
    }


    /// <summary>
    /// Returns to the main menu from a running or paused game: the player, field and spawners are
    /// shut down and every other panel is hidden. The time scale is reset because a pause leaves it
    /// at 0.
    /// </summary>
    public void PressedButtonHomePausePanel(){
    	player.gameObject.SetActive(false);
    	DestroyGameObject();
        genEnemy_Right.gameObject.SetActive(false);
        genEnemy_Left.gameObject.SetActive(false);
        levelText.gameObject.SetActive(false);
        completeLevel.GetComponent<Animator>().SetBool("levelAnim", false);
        print("=> 11");
        mainPanel.SetActive(true);
        highScorePanel.SetActive(false);
        optionPanel.SetActive(false);

        playPanel.SetActive(false);
        gameOverPanel.SetActive(false);
        winPanel.SetActive(false);
        pausePanel.SetActive(false);
        Time.timeScale = 1;
        print("HOME!!!"+mainPanel.activeInHierarchy);
    }

    /// <summary>
    /// Goes home the same way the pause panel does.
    /// </summary>
    public void PressedButtonBack(){ 
    	PressedButtonHomePausePanel();
    }
    /// <summary>
    /// Same as PressedTouchButton, but also unfreezes time.
    /// </summary>
    public void PressedTouchButtonOptionPanel() {
        PlayerPrefs.SetInt("Move", 1);
        Time.timeScale = 1;
        directMoveOptionPanel.SetActive(false);
        touchMoveOptionPanel.SetActive(true);
        directMove.SetActive(false);
        touchMove.SetActive(true);
    }
    public void PressedDirectButtonOptionPanel() {
        PlayerPrefs.SetInt("Move", 0);
        Time.timeScale = 1;
        directMoveOptionPanel.SetActive(true);
        touchMoveOptionPanel.SetActive(false);
        directMove.SetActive(true);
        touchMove.SetActive(false);
    }
    /// <summary>
    /// The slider value becomes both the stored volume and the listener volume. An exact 0 shows
    /// the muted icon, and anything above shows sound on.
    /// </summary>
    public void ChangeAudioSlider() {
        PlayerPrefs.SetFloat("Audio", audioSlider.value);
        AudioListener.volume = PlayerPrefs.GetFloat("Audio");
        if (PlayerPrefs.GetFloat("Audio") > 0) {
            sound.sprite = activeSound;
            sound1.sprite = activeSound;
        }
        else {
            sound.sprite = deactiveSound;
            sound1.sprite = deactiveSound;
        }
    }
    public void PressButtonRate() {
        // The rating URL comes from the GameConfig asset loaded from Resources under the name
        // "GameConfig".
        Application.OpenURL(Resources.Load<GameConfig>("GameConfig").UrlRate);
    }

    /// <summary>
    /// Clears the playfield. Spawned enemies are destroyed through each spawner, tagged items are
    /// recycled and both bullet kinds are released to UbhObjectPool. FindGameObjectsWithTag returns
    /// only active objects, so inactive ones are left as they are.
    /// </summary>
    public void DestroyGameObject(){
        genEnemy_Right.DestroyAllChildren();
        genEnemy_Left.DestroyAllChildren();
        
       
        GameObject[] items = GameObject.FindGameObjectsWithTag("Item");
        foreach (var item in items)
        {
            item.Recycle();
        }
        GameObject[] enemyBullets = GameObject.FindGameObjectsWithTag("EnemyBullet");
        foreach (var enemyBullet in enemyBullets)
        {
            UbhObjectPool.Instance.ReleaseGameObject(enemyBullet);
        }
        GameObject[] playerBullets = GameObject.FindGameObjectsWithTag("PlayerBullet");
        foreach (var playerBullet in playerBullets)
        {
            UbhObjectPool.Instance.ReleaseGameObject(playerBullet);
        }
    }
}
