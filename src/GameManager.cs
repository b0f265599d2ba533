using UnityEngine;

public class GameManager : MonoBehaviour
{

  private UnityEngine.UDP.IInitListener listener = new InitListener();

  // Start is called before the first frame update
  void Start()
  {
    // The result arrives through InitListener callbacks, which only log. Nothing here waits for
    // success.
    UnityEngine.UDP.StoreService.Initialize(listener, null);
  }

  // Update is called once per frame
  void Update()
  {
    
  }
}
public class InitListener : UnityEngine.UDP.IInitListener
{
  public void OnInitialized(UnityEngine.UDP.UserInfo userInfo)
  {
    Debug.Log("Initialization succeeded");

  }

  public void OnInitializeFailed(string message)
  {
    //Initialization failed
    Debug.Log("Initialization failed: " + message);
  }
}
