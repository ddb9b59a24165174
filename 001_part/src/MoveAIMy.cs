/*
 * Drives the computer-controlled paddle. Start takes ManData, the CreateGame component on "Main
 * Camera" and the puck objects, and sets a follow speed from the saved difficulty: easy 1.75,
 * medium 3, hard 4, otherwise 0. While CreateGame's state is 0, each frame picks a puck, turns its
 * position into a target, and moves part of the way there. In any other state the paddle snaps
 * once to its start position. Touching a puck in play spawns particles, makes the AI glow and
 * knocks the puck away with an impulse.
 */
using UnityEngine;

public class MoveAIMy : MonoBehaviour
{
    private GameObject other;
    private float speed;
    /// <summary>
    /// Fixed reference point; when two pucks are active, the one closer to it is chased.
    /// </summary>
    private Vector3 holepos = new Vector3(1.192378f, -0.6453364f, 4.77533f);
    private CreateGame gamedata = null;
    private GameObject other2, other1;

    private ManData MD = null;

    private bool bresetpos;

    // Use this for initialization
    private void Start()
    {
        GameObject Dater = GameObject.FindGameObjectWithTag("data");
        MD = (ManData)Dater.GetComponent(typeof(ManData));
        GameObject Go = GameObject.Find("Main Camera");
        this.gamedata = (CreateGame)Go.GetComponent(typeof(CreateGame));
        other = GameObject.Find("Sphere");
        other2 = GameObject.Find("Sphere2");
        // other1 keeps the "Sphere" object so one-puck games always chase it.
        this.other1 = this.other;
        if (PlayerPrefs.GetString("difficult") == "easy")
            this.speed = 1.75f;
        if (PlayerPrefs.GetString("difficult") == "medium")
            this.speed = 3.0f;
        if (PlayerPrefs.GetString("difficult") == "hard")
            this.speed = 4.0f;
        this.bresetpos = false;

    }

    // Update is called once per frame
    private void Update()
    {
        if (gamedata.GameState == 0)
        {
            bresetpos = false;
            // If neither puck is active, other keeps the puck chosen on an earlier frame.
            if (MD.Goalcount == 1)
                this.other = this.other1;
            //Выбираем ближайшую шайбу к лунке.
            else if (gamedata.Sphere1.active && gamedata.Sphere2.active)
            {
                float dist = Vector3.Distance(gamedata.Sphere1.transform.position, holepos);
                float dist1 = Vector3.Distance(gamedata.Sphere2.transform.position, holepos);
                if (dist < dist1)
                    this.other = gamedata.Sphere1;
                else
                    this.other = gamedata.Sphere2;
            }
            else if (gamedata.Sphere1.active)
                this.other = gamedata.Sphere1;
            else if (gamedata.Sphere2.active)
                this.other = gamedata.Sphere2;
            //Перемещаем робота за самой ближайшей шаЙбой
            float new_Z = 0;
            float new_X;
            // Puck z splits into four bands. Below 2.501352 the paddle holds z 4.753047 and scales
            // x, so a puck at x 1.87 gives new_X 1.5017596. Above 5.087748 it parks at a fixed
            // spot. Above 4.455756 it sits 0.266 further in z and 0.266 closer in x to 1.20173.
            // Otherwise it matches x and sits 0.266 further in z.
            if (this.other.transform.position.z < 2.501352f)
            {
                new_Z = 4.753047f;
                new_X = 0.7197867f + other.transform.position.x * 0.7819729f / 1.87f;
            }
            else
            {
                if (this.other.transform.position.z > 5.087748f)
                {
                    new_X = 1.20173f;
                    new_Z = 4.687748f;
                }
                else
                {
                    if (this.other.transform.position.z > 4.455756f)
                    {
                        new_Z = this.other.transform.position.z + 0.266f;
                        if (this.other.transform.position.x > 1.20173f)
                            new_X = this.other.transform.position.x - 0.266f;
                        else
                        {
                            if (this.other.transform.position.x < 1.20173f)
                                new_X = this.other.transform.position.x + 0.266f;
                            else
                                new_X = this.other.transform.position.x;
                        }
                    }
                    else
                    {
                        new_X = this.other.transform.position.x;
                        new_Z = this.other.transform.position.z + 0.266f;
                    }
                }
            }
            Vector3 newpos = new Vector3(new_X, this.transform.position.y, new_Z);
            // Lerp covers the fraction speed*deltaTime of the gap per frame while y stays the
            // same; at speed 3 and 0.02 s that is 6 percent.
            this.transform.position = Vector3.Lerp(this.transform.position, newpos, speed * Time.deltaTime);
        }
        else
        {
            // bresetpos makes the snap happen once per stop, and the flag clears when play
            // resumes.
            if (bresetpos == false)
            {
                this.transform.position = new Vector3(1.20173f, -0.6114149f, 4.753047f);
                bresetpos = true;
            }
        }
    }

    //Вычесляем столкновение с саййбой и действуем.
    void OnCollisionEnter(Collision collision)
    {
        if (gamedata.GameState == 0)
            if (collision.gameObject.name == "Sphere" || collision.gameObject.name == "Sphere2")
            {
                // Only the first contact point is used for the particles and the push direction.
                ContactPoint contact = collision.contacts[0];
                gamedata.CreatePar(contact.point);
                this.gamedata.AiGlow();
                // Impulse size is the puck's current speed plus speed plus 10; on hard a puck
                // moving at 2 gets 16, pushed against the contact normal.
                collision.gameObject.rigidbody.AddForce(-contact.normal *
                     (collision.gameObject.rigidbody.velocity.magnitude + (this.speed + 10f)), ForceMode.Impulse);
            }
    }



}
