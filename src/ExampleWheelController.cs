using UnityEngine;

// Simple wheel script that is able to simulate the motion vector blur effect.
// Warning: what you see won't translate to actual game speed.
// Make sure you're running at least 60fps to see the effect properly.
public class ExampleWheelController : MonoBehaviour
{
    static class Uniforms
    {
        /// <summary>
        /// Property ID is looked up once and reused every frame.
        /// </summary>
        internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
    }

    public float acceleration;
    public Renderer motionVectorRenderer;

    Rigidbody m_Rigidbody;

    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        // The shader value below is angular speed divided by 100, so this cap keeps it within
        // -1..1. The 0.25 clamp already saturates at 25 rad/s.
        m_Rigidbody.maxAngularVelocity = 100f;
    }

    void Update()
    {
        // Accelerate when pressing up/down keys
        if (Input.GetKey(KeyCode.UpArrow))
        {
            // Negative x torque gives a positive motion amount after the sign flip. Up wins when
            // both keys are held.
            m_Rigidbody.AddRelativeTorque(new Vector3(-1f * acceleration, 0f, 0f), ForceMode.Acceleration);
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3(1f * acceleration, 0f, 0f), ForceMode.Acceleration);
        }

        // Normalize angular velocity for the shader
        // Note: should be taken from within your own game mechanics, this is a demo!
        float motionAmount = -m_Rigidbody.angularVelocity.x / 100f;

        // For the example we're just clamping it between a certain range, you probably
        // shouldn't do this in your game.
        if (motionVectorRenderer)
            motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(motionAmount, -0.25f, 0.25f));
    }
}
