using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace UGUIHud
{
    /// <summary>
    /// Kind of head bar. DODGE and CRITIC are also the hit bits EntityBase.ChangeHpHud reads (0x01
    /// block, 0x02 critical), so the bar kinds start above the bits it uses.
    /// </summary>
    public enum HUD_TYPE
    {
        NORMAL = 0,
        DODGE = 1,
        CRITIC = 2,
        TEAMMATE = 16,
        PLAYER_IN_CITY,
        PET,
        MAINROLE_IN_DUNGEON,
        MAINROLE_IN_CITY,
        ENEMY,
        BOSS,
    }

    /// <summary>
    /// Head bar of one entity, a copy of the HUD canvas's NormalHudTemplate: Bar/Hp, Tili and Exp fills,
    /// name, level, title, rank, eye, magazine, bounty score, star and tips, plus flying damage numbers.
    /// UGUIHUDManager pools it and moves HudBarTrans over the target every frame.
    /// </summary>
    public class Hud
    {
        private GameObject m_kHudBar;
        private RectTransform m_kHudBarTrans;
        private EntityBase m_kTargetEntity;
        private Transform m_kTargetTrans;
        private float m_fAltitude;
        private float m_fValue;
        private bool m_bGrey;
        private Color m_kHpColor;

        private GameObject m_kBar;
        private Image m_imgHp;
        private Image m_imgTili;
        private Image m_imgExp;
        private Text m_txtName;
        private Text m_txtLevel;
        private Image m_imgTitle;
        private Image m_imgRank;
        private Image m_imgMagazine;
        private Text m_txtMagazine;
        private Text m_txtScore;
        private Image m_imgStar;
        private Text m_txtTips;
        private Vector2 m_vec2TipsPos;
        private Vector2 m_vec2StarPos;
        public GameObject m_ImgEye;

        protected Hud()
        {
        }

        public Hud(GameObject template, EntityBase ent, float altitude, HUD_TYPE type, int id)
        {
            Init(template, ent, altitude, type, id);
        }

        public EntityBase TargetEntity
        {
            get { return m_kTargetEntity; }
        }

        public Transform TargetTrans
        {
            get { return m_kTargetTrans; }
        }

        public float Altitude
        {
            get { return m_fAltitude; }
        }

        public GameObject HudBar
        {
            get { return m_kHudBar; }
        }

        public RectTransform HudBarTrans
        {
            get { return m_kHudBarTrans; }
        }

        /// <summary>
        /// Hp rate 0..1, shown as the fill of Bar/Hp.
        /// </summary>
        public float Value
        {
            get { return m_fValue; }
            set
            {
                m_fValue = Mathf.Clamp01(value);
                m_imgHp.fillAmount = m_fValue;
            }
        }

        /// <summary>
        /// A grey bar while hit effects are off (UGUIHUDManager.SetHudGrey).
        /// </summary>
        public virtual bool Grey
        {
            set
            {
                m_bGrey = value;
                m_imgHp.color = value ? Color.gray : m_kHpColor;
            }
        }

        /// <summary>
        /// Copies the template once (beside it, under the HUD root) and points the bar at target.
        /// Returns true when a new copy was made.
        /// </summary>
        protected bool Bind(GameObject template, Transform target, float altitude, string name)
        {
            bool created = m_kHudBar == null;
            if (created)
            {
                m_kHudBar = GameObjectExt.Instantiate(template, true);
                m_kHudBarTrans = m_kHudBar.GetComponent<RectTransform>();
                m_kHudBarTrans.SetParentExt(template.transform.parent, false);
            }
            m_kHudBar.name = name;
            m_kHudBar.SetActiveZExt(true);
            m_kTargetTrans = target;
            m_fAltitude = altitude;
            return created;
        }

        public void Init(GameObject template, EntityBase ent, float altitude, HUD_TYPE type, int id)
        {
            if (Bind(template, ent.transform, altitude, "Hud_" + id))
            {
                Transform bar = m_kHudBarTrans.Find("Bar");
                m_kBar = bar.gameObject;
                m_imgHp = bar.Find("Hp").GetComponent<Image>();
                m_imgTili = bar.Find("Tili").GetComponent<Image>();
                m_imgExp = bar.Find("Exp").GetComponent<Image>();
                m_txtName = bar.Find("Name").GetComponent<Text>();
                m_txtLevel = bar.Find("Level").GetComponent<Text>();
                m_imgTitle = bar.Find("Title").GetComponent<Image>();
                m_imgRank = bar.Find("Rank").GetComponent<Image>();
                m_ImgEye = bar.Find("Eye").gameObject;
                m_imgMagazine = bar.Find("Magazine").GetComponent<Image>();
                m_txtMagazine = bar.Find("Magazine/Num").GetComponent<Text>();
                m_txtScore = bar.Find("Score").GetComponent<Text>();
                m_imgStar = bar.Find("Star").GetComponent<Image>();
                m_txtTips = bar.Find("Tips").GetComponent<Text>();
                m_vec2TipsPos = m_txtTips.rectTransform.anchoredPosition;
                m_vec2StarPos = m_imgStar.rectTransform.anchoredPosition;
            }
            m_kTargetEntity = ent;
            m_kBar.SetActiveExt(true);

            // Own bars are green, friends' blue, the rest red.
            m_bGrey = false;
            if (type == HUD_TYPE.MAINROLE_IN_CITY || type == HUD_TYPE.MAINROLE_IN_DUNGEON)
                SetHpColor(Color.green);
            else if (type == HUD_TYPE.TEAMMATE || type == HUD_TYPE.PET || type == HUD_TYPE.PLAYER_IN_CITY)
                SetHpColor(Color.blue);
            else
                SetHpColor(Color.red);
            Value = 1f;
            m_imgTili.fillAmount = 1f;
            m_imgExp.fillAmount = 0f;
            m_imgExp.gameObject.SetActiveExt(type == HUD_TYPE.MAINROLE_IN_CITY || type == HUD_TYPE.MAINROLE_IN_DUNGEON);

            EntityPlayer player = ent as EntityPlayer;
            m_txtName.text = player != null ? player.Name : string.Empty;
            m_txtLevel.text = ent.m_Level.ToString();
            m_imgTitle.gameObject.SetActiveExt(false);
            m_imgRank.gameObject.SetActiveExt(false);
            m_ImgEye.SetActiveExt(false);
            m_imgMagazine.gameObject.SetActiveExt(ent is EntityMainRole);
            m_txtScore.gameObject.SetActiveExt(false);
            m_imgStar.gameObject.SetActiveExt(false);
            m_txtTips.gameObject.SetActiveExt(false);
        }

        public void ShowHpBar(bool show)
        {
            m_kBar.SetActiveExt(show);
        }

        public void ApplyHitResult(UGUIHUDManager.HIT_RESULT result)
        {
            FlyNumber(new List<string> { "HIT_" + result });
        }

        /// <summary>
        /// Sets the hp rate and, unless it is a miss, flies the number as one image per character:
        /// the prefix (CRIT, POJI, ZHIMINGYIJI), a plus for heals, then the digits in the style's sprites.
        /// </summary>
        public void ApplyDamage(int value, float hpRate, FONT_STYLE style, FONT_PREFIX_STYLE prefix, bool isMiss)
        {
            Value = hpRate;
            if (isMiss)
            {
                return;
            }
            List<string> sprites = new List<string>();
            if (prefix != FONT_PREFIX_STYLE.NONE)
            {
                sprites.Add(prefix.ToString());
            }
            if (style == FONT_STYLE.GREEN_NUMBER)
            {
                sprites.Add(style + "_plus");
            }
            foreach (char c in value.ToString())
            {
                sprites.Add(style + "_" + c);
            }
            FlyNumber(sprites);
        }

        private void FlyNumber(List<string> sprites)
        {
            if (m_kTargetTrans == null)
            {
                return;
            }
            GameObject number = ImageText.Show(sprites);
            UGUIHUDManager.GetInstance().ApplyFlyNumberTween(number, m_kTargetTrans.position + new Vector3(0, m_fAltitude, 0));
        }

        public void SetMainRoleHpBar()
        {
            SetHpColor(Color.green);
        }

        public void ShowBloodYellowWarning()
        {
            SetHpColor(Color.yellow);
        }

        public void ShowBloodRedWarning()
        {
            SetHpColor(Color.red);
        }

        private void SetHpColor(Color color)
        {
            m_kHpColor = color;
            m_imgHp.color = m_bGrey ? Color.gray : color;
        }

        public void UpdateTili(float rate)
        {
            m_imgTili.fillAmount = rate;
        }

        public void ShowExp(float rate)
        {
            m_imgExp.fillAmount = rate;
        }

        public void ShowPlayerTitle(int titleId)
        {
            m_imgTitle.gameObject.SetActiveExt(titleId > 0);
            if (titleId > 0)
            {
                SpriteManager.GetInstance().SetCachedImage(m_imgTitle, "title_" + titleId);
            }
        }

        public void ShowLevel(int lv)
        {
            m_txtLevel.text = lv.ToString();
        }

        public void UpdateName(string name)
        {
            m_txtName.text = name;
        }

        public void ShowRankIcon(bool show, int rank)
        {
            m_imgRank.gameObject.SetActiveExt(show);
            if (show)
            {
                SpriteManager.GetInstance().SetCachedImage(m_imgRank, "rank_" + rank);
            }
        }

        public void UpMagazine(int magazine, float recharge)
        {
            m_txtMagazine.text = magazine.ToString();
            m_imgMagazine.fillAmount = recharge;
        }

        /// <summary>
        /// The bounty carried by the player, shown over the head as "x3".
        /// </summary>
        public void UpBounyScore(int point, bool show)
        {
            m_txtScore.text = "x" + point;
            m_txtScore.gameObject.SetActiveExt(show);
        }

        public void AddMySelfStar()
        {
            m_imgStar.rectTransform.anchoredPosition = m_vec2StarPos;
            m_imgStar.gameObject.SetActiveExt(true);
        }

        /// <summary>
        /// On death the bounty star rises away and the score is hidden. camp is the dead player's camp.
        /// </summary>
        public void DeadFlyScore(int camp)
        {
            m_txtScore.gameObject.SetActiveExt(false);
            m_imgStar.gameObject.SetActiveExt(true);
            RectTransform star = m_imgStar.rectTransform;
            star.DOKill(true);
            star.anchoredPosition = m_vec2StarPos;
            star.DOLocalMoveY(star.localPosition.y + 100f, 0.8f).OnComplete(() =>
            {
                m_imgStar.gameObject.SetActiveExt(false);
                star.anchoredPosition = m_vec2StarPos;
            });
        }

        public void UpdateTips(string value, Color color)
        {
            FlyTips(value, color, null);
        }

        /// <summary>
        /// Flies "+value"; the main role's next queued score waits until this one has flown.
        /// </summary>
        public void UpdateScore(int value)
        {
            EntityMainRole role = m_kTargetEntity as EntityMainRole;
            FlyTips("+" + value, Color.yellow, () =>
            {
                if (role != null)
                {
                    role.endPlayAddScore = true;
                }
            });
        }

        private void FlyTips(string text, Color color, TweenCallback onEnd)
        {
            RectTransform tips = m_txtTips.rectTransform;
            tips.DOKill(true);
            m_txtTips.text = text;
            m_txtTips.color = color;
            tips.anchoredPosition = m_vec2TipsPos;
            m_txtTips.gameObject.SetActiveExt(true);
            tips.DOLocalMoveY(tips.localPosition.y + 50f, 1f).OnComplete(() =>
            {
                m_txtTips.gameObject.SetActiveExt(false);
                if (onEnd != null)
                {
                    onEnd();
                }
            });
        }

        /// <summary>
        /// Hides the bar and hands it back to UGUIHUDManager's pool.
        /// </summary>
        public virtual void Recycle()
        {
            if (m_kHudBar != null)
            {
                m_kHudBar.SetActiveExt(false);
            }
            m_kTargetEntity = null;
            m_kTargetTrans = null;
            UGUIHUDManager.GetInstance().RecycleHud(this);
        }

        public void Destory()
        {
            GameObjectExt.Destroy(m_kHudBar);
            m_kHudBar = null;
            m_kHudBarTrans = null;
        }
    }
}
