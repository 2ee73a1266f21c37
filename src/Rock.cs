using UnityEngine;

/// <summary>
/// Moves up and down between limiteD and limiteU, firing Down at each turn.
/// </summary>
public class Rock : MonoBehaviour
{
    public float speed = 5f;
    public float limiteU = 1f;
    public float limiteD = -1f;

    private float _position; //es la posicion actual
    private bool _isUp;
    private Animator _anim;

    void Awake()
    {
        
        _position = transform.position.y; //esa configuracion la hacemos con la posicion actual del roquero deacuerdo al eje Y.
        _anim = GetComponent<Animator>();
    }

    void Update()
    {
        _position = transform.position.y;

        // The _isUp check makes each limit trigger only once, even while the rock is still past
        // it.
        if(_position <= limiteD  && !_isUp)
        {
            _isUp = true;
            _anim.SetTrigger("Down");
        }
        else if( _position >= limiteU && _isUp)
        {
            _isUp = false;
            _anim.SetTrigger("Down");
        }

        // Starts moving down because _isUp defaults to false.
        if(_isUp)
        {
            transform.Translate(Vector2.up*speed*Time.deltaTime); //el veltorial singificara la velociadad a la que se movera diastanceVector2.
        }
        else
        {
            transform.Translate(Vector2.down*speed*Time.deltaTime);
        }
    }
}
