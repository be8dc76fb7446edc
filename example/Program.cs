// The host's part for a short run: builds a small scene from the game's components on the engine
// stand-in, runs frames with keys held and contacts delivered, and prints what happened.
using System;
using UnityEngine;

GameObject Place(string name, float x, float y, float z)
{
    var created = new GameObject(name);
    created.transform.position = new Vector3(x, y, z);
    return created;
}

// At 60 frames a second, Run(120) covers two seconds of play and Run(300) five.
const float step = 1 / 60f;

// Every GameObject joins the scene list when it is constructed, so each object placed here is run
// by Host.Run and can be found by Find and the tag searches.
var ground = Place("Ground", 0, -0.5f, 0);
// The ground is the only object on layer 8, so it is the only collider that a capsule check with
// the mask 1 << 8 (256) can find. Its 400 x 1 x 400 box, centred at y -0.5, has its top face at y
// 0.
ground.layer = 8;
ground.AddComponent<Collider>().size = new Vector3(400, 1, 400);

var player = Place("Player", 0, 1, 0);
player.tag = "Player";
var playerAnimator = player.AddComponent<Animator>();
var body = player.AddComponent<Rigidbody>();
var playerCollider = player.AddComponent<CapsuleCollider>();
var spear = Place("Spear", 0, 1, 0.5f);
spear.tag = "Weapon";
// A transform here holds a world position, so the spear stays where it was placed while the player
// walks. It is parented only so that scripts walking the player's children can reach it.
spear.transform.SetParent(player.transform);
var move = player.AddComponent<Move>();
move.SpearHitBox = spear.AddComponent<CapsuleCollider>();
move.groundLayers = 1 << 8;
(move.walkSpeed, move.turnSpeed, move.jumpSpeed, move.swimSpeed) = (4, 90, 5, 2);
(move.inputFront, move.inputBack, move.inputLeft, move.inputRight) = ("z", "s", "q", "d");

// Saladin stands 20 units ahead of the player along z, with his sword half a unit in front of him.
var saladin = Place("Saladin", 0, 1, 20);
var saladinAnimator = saladin.AddComponent<Animator>();
var sword = Place("Sword", 0, 1, 19.5f);
sword.transform.SetParent(saladin.transform);
// Host.Run skips disabled behaviours, so Alasarmas gets neither Start nor Update until something
// enables it. The first print shows it still asleep.
var alasarmas = saladin.AddComponent<Alasarmas>();
(alasarmas.player, alasarmas.animations, alasarmas.walkSpeed, alasarmas.enabled) = (player, saladinAnimator, 3, false);
alasarmas.SwordHitBox = sword.AddComponent<CapsuleCollider>();
var die = saladin.AddComponent<Die>();
die.maxhits = 2;
die.system = Place("Sparks", 0, 1, 20).AddComponent<ParticleSystem>();
die.system.transform.SetParent(saladin.transform);
die.epee = Place("epee", 0, 0, 0);
// An inactive object is skipped by Find and the tag searches. The last print shows whether
// Saladin's death brings the sword back.
die.epee.SetActive(false);
// The trigger area at z 8 lies between the player and Saladin. It is entered only when the contact
// is sent by hand at 69.
var saladinArea = Place("Saladin Area", 0, 1, 8);
saladinArea.AddComponent<SaladinTrigger>().saladin = saladin;

// Mephisto is inactive and its Pattern is disabled, so no frame calls either one. Both are wired
// into DeathAndRespawn only so that a respawn can reset them.
var mephisto = Place("Mephisto", 100, -110, -240);
mephisto.AddComponent<Pattern>().enabled = false;
mephisto.SetActive(false);
var respawn = player.AddComponent<DeathAndRespawn>();
(respawn.saladin, respawn.mephisto, respawn.hand) = (saladin, mephisto, Place("Hand", 100, -108, -240));
respawn.fireball = Place("Fireball", 100, -108, -240);

// A single frame gives every live behaviour its Start, and then its first Update in the same
// frame, before any key is down.
Host.Run(1, step);
Console.WriteLine($"Player stands at {player.transform.position}; Saladin waits at {saladin.transform.position}, awake: {alasarmas.enabled}");

// "z" is the player's inputFront key. Held keys stay down across frames until they are released.
Host.Hold("z");
Host.Run(120, step);
Host.Release("z");
Console.WriteLine($"After 2 s with z held, the player is at {player.transform.position}, running: {playerAnimator.GetBool("Spear Run")}");

// Pressed keys are cleared at the end of each frame, so Space counts as down for exactly this one
// frame.
Host.Press(KeyCode.Space);
Host.Run(1, step);
// No physics runs here, so the body's velocity changes only where a script sets it or adds to it.
Console.WriteLine($"Space on the ground: upward velocity {body.velocity.y}");

// SendMessage calls OnTriggerEnter on every MonoBehaviour of the area, whether enabled or not. It
// picks the one-parameter overload when the collider fits its type.
saladinArea.SendMessage("OnTriggerEnter", playerCollider);
Console.WriteLine($"The player enters the Saladin area: Saladin awake: {alasarmas.enabled}");
Host.Run(300, step);
var gap = (player.transform.position - saladin.transform.position).magnitude;
Console.WriteLine($"After 5 s Saladin is at {saladin.transform.position}, {gap:F2} from the player, running: {saladinAnimator.GetBool("Run")}");

saladin.SendMessage("OnTriggerEnter", playerCollider);
Console.WriteLine($"Saladin touches the player: melee attack set: {saladinAnimator.GetBool("Melee Left Attack 01")}");
// With no animator controller, the attack state is set by hand. The next frame lets Saladin's
// Update read it through GetCurrentAnimatorStateInfo.
saladinAnimator.Play("Melee Left Attack 01");
Host.Run(1, step);
Console.WriteLine($"While the swing plays, the sword hit box is on: {alasarmas.SwordHitBox.enabled}");
// The end of the swing arrives as an animation event, and the state then goes back to Idle.
saladin.SendMessage("AttackIsFinished");
saladinAnimator.Play("Idle");

// maxhits is 2, so the loop lands two spear hits.
for (var hit = 1; hit <= die.maxhits; hit++)
{
    // A is seen for one frame. The attack state is then set so that the following frame can turn
    // the spear hit box on.
    Host.Press(KeyCode.A);
    Host.Run(1, step);
    playerAnimator.Play("Spear Melee Attack 02");
    Host.Run(1, step);
    Console.WriteLine($"Spear attack {hit}: hit box on: {move.SpearHitBox.enabled}");
    // The spear's hit box reaches Saladin as a trigger contact, which counts as one hit.
    saladin.SendMessage("OnTriggerEnter", move.SpearHitBox);
    playerAnimator.Play("Spear Idle");
    // 150 frames, or 2.5 s, pass before the next attack.
    Host.Run(150, step);
}
Console.WriteLine($"After {die.maxhits} hits: Saladin dies: {saladinAnimator.GetBool("Die")}, still fighting: {alasarmas.enabled}");

// Disappear arrives as the death animation's event. After it, the print reads Saladin's active
// flag, the sword's place and the sparks.
saladin.SendMessage("Disappear");
Console.WriteLine($"Saladin is gone: {!saladin.activeInHierarchy}; the sword drops at {die.epee.transform.position}, shown: {die.epee.activeInHierarchy}; sparks: {die.system.isPlaying}");
