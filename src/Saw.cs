using UnityEngine;

/// <summary>
/// Moves back and forth between limiteL and limiteR, flipping the sprite at each turn.
/// </summary>
public class Saw : MonoBehaviour
{
    public float speed = 5f;
    public float limiteL = -4.208f;
    public float limiteR = 2.2f;

    private float _position; //es la posicion actual
    private bool _isRight;
    private SpriteRenderer _sr;

    void Awake()
    {
        _sr = GetComponent<SpriteRenderer>();
        _position = transform.position.x; //esa configuracion la hacemos con la posicion actual de la sierra deacuerdo al eje X.
    }

    void Update()
    {
        _position = transform.position.x;

        // The _isRight check stops repeated turns while the saw is still beyond a limit.
        if(_position <= limiteL  && !_isRight)
        {
            _isRight = true;
            // flipX true means facing right.
            if(!_sr.flipX)
            {
                _sr.flipX = true;
            }
        }
        else if( _position >= limiteR && _isRight)
        {
            _isRight = false;
            if (_sr.flipX)
            {
                _sr.flipX = false;
            }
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
