/*
 * Base behaviour that gives game objects Flash-style properties, namely x, y, rotation, alpha,
 * visible and scale, which write straight through to the Transform and renderers. x and y are kept
 * in Flash coordinates and converted through CoordinateSystem on every set. onEnterFrame stores a
 * message name and a parameter table. Update then sends that message at most once per DalayTime
 * seconds until RemoveEnterFrame or Dispose clears it. The message goes to the table's "target"
 * when the table has one, and otherwise to this GameObject.
 */
using System.Collections;
using UnityEngine;

public class BaseSprite : MonoBehaviour {
    private bool Runing = false;
    private float LastTime = 0;

    private string UpdateHandle;
    private Hashtable UpdatePara;

    protected bool PauseRuning = false;

    /// <summary>
    /// Minimum number of seconds between two enter-frame messages.
    /// </summary>
    protected float DalayTime = 0.018f;

    private float _x = 0;
    private float _y = 0;
    private float _rotation = 0;
    private float _alpha = 1;

    public float rotation
    {
        get
        {
            return _rotation;
        }
        set
        {
            // Setting rotation applies it to the transform at once through SetFlashRotation.
            _rotation = value;SetFlashRotation();
        }
    }

    public float x
    {
        get
        {
            return _x;
        }
        set
        {
            _x = value;
            SetFlashPostion(_x, _y);
        }
    }

    public float y
    {
        get
        {
            return _y;
        }
        set
        {
            _y = value;
            SetFlashPostion(_x, _y);
        }

    }

    /// <summary>
    /// Recurses into children first and then sets a white colour with alpha a on each renderer's
    /// first material, so any existing tint is replaced along with the alpha.
    /// </summary>
    private void alphaTo(GameObject target, float a)
    {
        foreach (Transform child in target.transform)
            alphaTo(child.gameObject, a);
        if (target.renderer)
        {
            if (target.gameObject.renderer.materials.Length > 0)
            {
                target.gameObject.renderer.materials[0].color = new Color(1, 1, 1, a);
            }
            else
            {
                target.gameObject.renderer.material.color = new Color(1, 1, 1, a);
            }
        }
    }
    public float alpha
    {
        get
        {
            return _alpha;
        }
        set
        {
            _alpha = value;
            alphaTo(this.gameObject,_alpha);
        }
    }

    public bool visible
    {
        get
        {
            // An object counts as visible whenever alpha is above zero, so a partly faded object
            // is still visible.
            return _alpha > 0 ? true : false;
        }
        set
        {
            // Showing forces alpha to exactly 1 and enables any 2D collider. Hiding forces alpha
            // to 0 and disables the collider, so a hidden object no longer takes 2D physics hits.
            if(value==true) {
                if(_alpha!=1) {
                    alpha = 1;
                }

                if(this.gameObject.collider2D!=null) {
                    this.gameObject.collider2D.enabled = true;
                }
            }else {
                if(_alpha!=0) {
                    alpha = 0;
                }
                if(this.gameObject.collider2D!=null) {
                    this.gameObject.collider2D.enabled = false;
                }
            }
        }
    }

    public float scale
    {
        get {
            // Reads only the x component, while the setter writes the same value to all three
            // axes.
            return this.transform.localScale.x;
        }
        set {
            this.transform.localScale = new Vector3(value, value, value);
        }
    }

    public void SetPostion(float x, float y)
    {
        // Both values go through CoordinateSystem.getRealPos, and z is always forced to 0.
        this.transform.position = new Vector3(CoordinateSystem.getRealPos(x), CoordinateSystem.getRealPos(y), 0);
    }

    public void SetLocalPostion(float x, float y)
    {
        this.transform.localPosition = new Vector3(CoordinateSystem.getRealPos(x), CoordinateSystem.getRealPos(y), 0);
    }

    public void SetFlashPostion(float x, float y)
    {
        _x = x;
        _y = y;
        
        // The Flash values are stored before conversion, so the x and y getters return Flash
        // coordinates, not Unity ones.
        SetPostion(CoordinateSystem.FlashXToUnityX(x), CoordinateSystem.FlashYToUnityY(y));
        
    }

    public void SetFlashRotation()
    {
        if (!float.IsNaN(_rotation))
        {
            // The angle is negated for the z axis. A NaN angle is only logged, so the transform
            // keeps its last valid rotation.
            this.transform.eulerAngles = new Vector3(0, 0, -_rotation);
        }
        else
        {
            print("is Nan============" + _rotation);
        }
    }

    private void Update()
    {
        if(Runing==true) {
            if(PauseRuning==false) {
                DoEnterEvent();
            }
        }        
    }

    private void DoEnterEvent() {
        // A LastTime of 0 means the loop has just started, because onEnterFrame resets it. The
        // first message therefore waits a full DalayTime: started at t=2.000, it fires at
        // t>=2.018.
        if (LastTime == 0)
        {
            LastTime = Time.time;
        }
        float current = Time.time;  
        if(current -  LastTime >= DalayTime) {
            LastTime = current;
            // A "target" entry in the table redirects the message to that object as a
            // PageInterface instead of this GameObject.
            if(UpdatePara!=null && UpdatePara.Contains("target")) {
                (UpdatePara["target"] as PageInterface).SendMessage(UpdateHandle, UpdatePara);
            }else {
                this.gameObject.SendMessage(UpdateHandle, UpdatePara);
            }
        }
    }

    public void onEnterFrame(string updateHandle,Hashtable updatePara = null)
    {
        // Replaces any handler already set, so only one enter-frame handler runs at a time.
        LastTime = 0;
        UpdateHandle = updateHandle;
        UpdatePara = updatePara;
        Runing = true;
    }

    public void RemoveEnterFrame()
    {
        Runing = false;
        UpdateHandle = null;
        UpdatePara = null;
    }

    public bool isRunning() {
        return Runing;
    }

    /// <summary>
    /// Stops the callback before destroying the GameObject.
    /// </summary>
    public void Dispose() {
        RemoveEnterFrame();
        Destroy(this.gameObject);
    }
}
