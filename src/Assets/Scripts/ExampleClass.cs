using UnityEngine;

public class ExampleClass : MonoBehaviour
{
    public float speed = 6.0f;
    public float jumpSpeed = 8.0f;
    public float gravity = 20.0f;

    private Vector3 moveDirection = Vector3.zero;

    /// <summary>
    /// Horizontal movement is rebuilt only while grounded, so speed and heading carry over
    /// unchanged through a jump or fall.
    /// </summary>
    void Update()
    {
        CharacterController controller = GetComponent<CharacterController>();

        //Is the controller on the ground?
        if (controller.isGrounded)
        {
            //Feed moveDirection with input.
            moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));

            //Multiply it by speed.
            moveDirection *= speed;

            // Turns local input into world space, so forward input follows the object's facing.
            moveDirection = transform.TransformDirection(moveDirection);

            //Jumping
            if (Input.GetButton("Jump"))
            {
                moveDirection.y = jumpSpeed;
            }
        }

        //Apply Gravity
        moveDirection.y -= gravity * Time.deltaTime;

        //Move the controller
        controller.Move(moveDirection * Time.deltaTime);
    }
}
