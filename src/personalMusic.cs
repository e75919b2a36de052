using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;

public class personalMusic : MonoBehaviour {

	public string DirectoryToRead = "/storage/sdcard0/Music/";
	
    List<string> allAudioFiles = new List<string>(); 

    private AudioSource cameraAudio;

    void Awake()
    {
    	cameraAudio = Camera.main.GetComponent<AudioSource>();
    }

    void Start()
    {
    	if(GameState.gs.ownMusic == 0) // No hay que cargar la música propia
    	{
    		MNP.HidePreloader();
    		Destroy(this);
    	}
    	else
    	{
    		// Hay que pararle la música a la cámara
    		if(cameraAudio.isPlaying) cameraAudio.Stop();
    		GetComponent<personalMusic>().enabled = false;

	        if(Directory.Exists(DirectoryToRead)) 
	        {  
	            DirectoryInfo places = new DirectoryInfo(DirectoryToRead); 
	            FileInfo[] fileInfoPlace = places.GetFiles("*.mp3");
	            
	            if(fileInfoPlace.Length == 0) // No hay elementos .mp3 en la carpeta
	            {
	            	if(GameState.gs.lan == 0)
	            		new MobileNativeMessage("Error", "No se ha encontrado ningún archivo de audio en la carpeta 'Music'.");
	            	else
	            		new MobileNativeMessage("Error", "You don't have any music file inside the 'Music' folder.");
	            }
	            else
	            {
		            MNP.ShowPreloader("Cargando Música", "Cargando...");

		            if( fileInfoPlace.Length > 0 )
                    	foreach(FileInfo FileInCurrentLocation in fileInfoPlace) 
                            allAudioFiles.Add(FileInCurrentLocation.FullName); 
                    
                    StartCoroutine(loadFile(allAudioFiles[Random.Range(0, fileInfoPlace.Length)]));
		        }
            }
        }
    }

    IEnumerator loadFile(string path)
    {
        WWW www = new WWW("file://" + path);
        AudioClip myAudioClip = www.audioClip;
        
        while (!myAudioClip.isReadyToPlay && www.error == null)  
            yield return www;

        if (www.error != null)
        {
            MNP.HidePreloader();
            yield break;
        }

        AudioClip clip = www.GetAudioClip(false);
        string[] parts = path.Split('\\', '/');
        clip.name = parts[(parts.Length-1)];
        
        //Make the clip current music clip
        cameraAudio.Stop();
        cameraAudio.clip = clip;
        cameraAudio.Play();

        #if UNITY_ANDROID
        MNP.HidePreloader();
		#endif 
    }
}
