/*
 * Patrols between limiteL and limiteR while a Player-tagged collider is inside its trigger, and
 * walks back to limiteL once it leaves. The trigger handlers always set _isRun and _isReturn as
 * opposites; before the first trigger both are false and it stands still.
 */
using UnityEngine;

public class Rino : MonoBehaviour
{
    public float returnSpeed = 4f;
    public float runSpeed = 7f;

    private float _position;
    private bool _isRun;
    private bool _isReturn;
    public float _direction;

    public float limiteL = -6.2f;
    public float limiteR = 2.29f;

    private Animator _anim;
    private Transform _tf;

    void Awake()
    {
        _anim = GetComponent<Animator>();
        _tf = GetComponent<Transform>();
        _position = transform.position.x;
        _direction = transform.localScale.x;
    }

    void Update()
    {
        _position = transform.position.x;
        _direction = transform.localScale.x;

        if (_isReturn)
        {
            _anim.SetBool("Run", true);
            _tf.transform.localScale = new Vector2(1,1);
            if(_position > limiteL)
            {
                transform.Translate(Vector2.left * returnSpeed * Time.deltaTime);
            }
            else
            {
                 // Ending with scale -1 means that when the player comes back, the run starts
                 // rightward from limiteL.
                 _tf.transform.localScale = new Vector2(-1, 1);
                _anim.SetBool("Run", false);
            }
        }

        if (_isRun)
        {
            _anim.SetBool("Run",true);

            // The sign of localScale.x picks the run direction: -1 runs right, 1 runs left, and
            // any other scale leaves it in place.
            if (_direction == -1)
            {
                transform.Translate(Vector2.right * runSpeed * Time.deltaTime);
            }
            else if(_direction == 1) 
            {
                transform.Translate(Vector2.left * runSpeed * Time.deltaTime);
            }

            // Reaching a limit flips the scale, so the next frame it heads back: at limiteL a
            // scale of -1 sends it right, and at limiteR a scale of 1 sends it left.
            if (_position <= limiteL)
            {
                _tf.transform.localScale = new Vector2(-1, 1);
            }
            else if (_position >= limiteR)
            {
                _tf.transform.localScale = new Vector2(1, 1);
            }
        }
    }
    
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            _isRun = true;
            _isReturn = false;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
                _isRun = false;
                _isReturn = true;
        }
    }

}
