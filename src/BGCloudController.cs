/*
 * Drifts a cloud sprite leftward at a random speed with a random pale tint. After lifespan seconds
 * it fades the cloud out and destroys it.
 */
using UnityEngine;
using System.Collections;

public class BGCloudController : MonoBehaviour {
    public const int lifespan = 30;

    float speed;
    Color color;
    float startTime;
    SpriteRenderer sprite;
    bool isVanishing;

    void Start()
    {
        // The integer overload excludes the maximum, so speed is a whole number from 1 to 9.
        speed = Random.Range(1, 10);
        color = new Color(Random.Range(0.85f, 1.0f), Random.Range(0.85f, 1.0f), Random.Range(0.85f, 1.0f));
        sprite = GetComponent<SpriteRenderer>();
        sprite.color = color;
        startTime = Time.time;
    }

    void Update()
    {
        // 移動する
        Vector3 v = transform.position;
        // For example, speed 5 moves the cloud 0.5 units per second.
        v.x -= Time.deltaTime * 0.1f * speed;
        transform.position = v;

        // 消滅する
        if(!isVanishing && Time.time-startTime > lifespan)
        {
            StartCoroutine(Vanish());
            // The flag keeps Update from starting a second fade on later frames.
            isVanishing = true;
        }
    }

    IEnumerator Vanish()
    {
        Color col = sprite.color;
        while(col.a > 0.0f)
        {
            // Alpha drops by 0.01 every 0.1 seconds, so a cloud starting at alpha 1 takes about 10
            // seconds to vanish.
            col.a -= 0.01f;
            sprite.color = col;

            yield return new WaitForSeconds(0.1f);
        }

        Destroy(this.gameObject);
    }
}
