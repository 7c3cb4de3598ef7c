using Foundation;
using UnityEngine;
using com.game;
