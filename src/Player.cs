/*
 * Moves the player from input and shares its state with other scripts. player_y holds the vertical
 * velocity from the last physics step, which buttons and boxes use to detect a falling player, and
 * haveKey records the key. Horizontal motion moves the transform directly, while jumps go through
 * the Rigidbody2D.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public float moveSpeed;
    public float jumpPower;
    public float h;
    Rigidbody2D rigid;
    SpriteRenderer sprite;
    Animator anim;
    public GameManager GM;
    public GameObject ToTrigger;
    bool isSameOrderPlayerwBox;
    public bool haveKey;
    public float player_y;
    GameObject compareObj;

    void Awake()
    {
        rigid = GetComponent<Rigidbody2D>();
        sprite = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();

    }

    void Update()
    {
        // The velocity check blocks a new jump while falling, even after IsJumping has been
        // cleared.
        if(Input.GetButtonDown("Jump") && !anim.GetBool("IsJumping") && rigid.velocity.y >= 0)
        {
            rigid.AddForce(Vector2.up * jumpPower,ForceMode2D.Impulse) ;
            anim.SetBool("IsJumping", true);
        }
        if(Input.GetButton("Horizontal"))
        {
            sprite.flipX = Input.GetAxisRaw("Horizontal") == -1;
        }
        if(Input.GetButton("Horizontal"))
        {
            anim.SetBool("IsWalking", true);
        }
        else
        {
            anim.SetBool("IsWalking", false);
        }
    }
    void FixedUpdate()
    {
        h = Input.GetAxisRaw("Horizontal");
        Vector3 curPos = transform.position;
        Vector3 nextPos = new Vector3(moveSpeed, 0, 0) * h * Time.deltaTime;
        transform.position = curPos + nextPos;
        player_y = rigid.velocity.y;
        // Landing is only detected while falling: a Platform hit within 0.51 units below clears
        // IsJumping, which allows the next jump.
        if (player_y < 0)
        {
            Debug.DrawRay(rigid.position, Vector3.down * 1, new Color(0, 1, 0));
            RaycastHit2D platform = Physics2D.Raycast(rigid.position, Vector3.down, 1, LayerMask.GetMask("Platform"));
            if (platform.collider != null)
            {
                if (platform.distance < 0.51f)
                {
                    anim.SetBool("IsJumping", false);
                }
            }
        }
    }

    public void TakeKey()
    {
        haveKey = true;
    }

    /// <summary>
    /// Leaving any Door trigger clears haveKey, so the key is lost on exit.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.tag ==  "Door")
        {
            haveKey = false;
        }
    }
}
