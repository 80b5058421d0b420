using UnityEngine;

// The 3839 channel takes its ads and exit as the Xiaomi channel does.
public class Platform3839 : PlatformMi {
    public Platform3839(){
        channel = "3839";
    }
}
