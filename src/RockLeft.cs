using UnityEngine;

/// <summary>
/// Moves left and right between limiteL and limiteR, firing Left at each turn.
/// </summary>
public class RockLeft : MonoBehaviour
{
    public float speed = 5f;
    public float limiteR = 1f;
    public float limiteL = -1f;

    private float _position; //es la posicion actual
    private bool _isRight;
    private Animator _anim;

    void Awake()
    {
        
        _position = transform.position.x; //esa configuracion la hacemos con la posicion actual del roquero deacuerdo al eje X.
        _anim = GetComponent<Animator>();
    }

    void Update()
    {
        _position = transform.position.x;

        // The _isRight check makes each limit trigger only once, even while the rock is still past
        // it.
        if(_position <= limiteL  && !_isRight)
        {
            _isRight = true;
            _anim.SetTrigger("Left");
        }
        else if( _position >= limiteR && _isRight)
        {
            _isRight = false;
            _anim.SetTrigger("Left");
        }

        // Starts moving left because _isRight defaults to false.
        if(_isRight)
        {
            transform.Translate(Vector2.right*speed*Time.deltaTime); //el veltorial singificara la velociadad a la que se movera diastanceVector2.
        }
        else
        {
            transform.Translate(Vector2.left*speed*Time.deltaTime);
        }
    }
}
