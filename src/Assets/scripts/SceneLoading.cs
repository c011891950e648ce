/*
 * Start fills the bar to full and loads the scene at MainScript.SceneIndex at once. StartLoading
 * instead loads it asynchronously with activation held, steps the bar one percent per frame up to
 * 100, then lets the scene activate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class SceneLoading : MonoBehaviour {
    public Image SBar;

    public void Start()
    {
        SBar.fillAmount=1f;
        SceneManager.LoadScene(MainScript.SceneIndex);

    }
   IEnumerator StartLoading()
{
   	float displayProgress=0;
    	int toProgress=0;
    	AsyncOperation op=Application.LoadLevelAsync(MainScript.SceneIndex);
    	op.allowSceneActivation = false;
    	
    	// Unity reports progress only up to 0.9 while activation is held, so 0.9 ends the first
    	// phase.
    	while(op.progress< 0.9f){
    		toProgress=(int)op.progress*100;
    		while(displayProgress<toProgress){
    			++displayProgress;
    			BarFill(displayProgress);
    			yield return new WaitForEndOfFrame();
    		}
    		
    	}
    	toProgress=100;
    	while(displayProgress<toProgress){
    			++displayProgress;
    			BarFill(displayProgress);
    			yield return new WaitForEndOfFrame();
    	}	
    op.allowSceneActivation = true;
}

 void BarFill(float displayProgress)
 {
 	// Maps 0 to 100 onto the fill; e.g. 45 gives 0.45.
 	SBar.fillAmount=displayProgress/100f;
 }
}
