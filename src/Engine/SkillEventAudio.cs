/*
 * Stores two groups of sound settings for a skill event, each with two names, a volume and a
 * pitch, and round-trips them through BinaryWriter and BinaryReader in one fixed order. It also
 * reports the sound it uses to a list that is shared across events.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace Engine
{
    public class SkillEventAudio : BaseSkillEvent
    {
        public SKILL_SOUND_TYPE audioType = SKILL_SOUND_TYPE.普通;

        public SKILL_SOUND_PLAY_TYPE playType1;
        public SKILL_SOUND_PLAY_TYPE playType2;

        /// <summary>
        /// String fields start as empty rather than null, since BinaryWriter.Write(string) throws
        /// on null.
        /// </summary>
        public string soundId11 = string.Empty;
        public string soundId12 = string.Empty;
        public float volume1 = 0.5f;
        public float pitch1 = 0.5f;
        public string soundName21 = string.Empty;
        public string soundName22 = string.Empty;
        public float volume2 = 0.5f;
        public float pitch2 = 0.5f;

        
        protected override void SerializeType(BinaryWriter bw)
        {
            bw.Write((int)audioType);
            bw.Write((int)playType1);
            bw.Write((int)playType2);
            bw.Write(soundId11);
            bw.Write(soundId12);
            bw.Write(volume1);
            bw.Write(pitch1);
            bw.Write(soundName21);
            bw.Write(soundName22);
            bw.Write(volume2);
            bw.Write(pitch2);
        }
        protected override void DeserializeType(BinaryReader br)
        {
            audioType = (SKILL_SOUND_TYPE)br.ReadInt32();
            playType1 = (SKILL_SOUND_PLAY_TYPE)br.ReadInt32();
            playType2 = (SKILL_SOUND_PLAY_TYPE)br.ReadInt32();
            soundId11 = br.ReadString();
            soundId12 = br.ReadString();
            volume1 = br.ReadSingle();
            pitch1 = br.ReadSingle();
            soundName21 = br.ReadString();
            soundName22 = br.ReadString();
            volume2 = br.ReadSingle();
            pitch2 = br.ReadSingle();
        }
        /// <summary>
        /// Adds soundId11 only when it is non-empty, without checking whether the list already
        /// holds it, so two events naming the same sound add it twice.
        /// </summary>
        protected override void SearchUsedSoundByType(ref System.Collections.Generic.List<string> list)
        {
            if (!soundId11.Equals(string.Empty))
            {
                list.Add(soundId11);
            }
        }
    }
}
