/*
 * Holds one skill's id and five text fields behind plain get/set properties, with a lazily created
 * shared instance returned by Instance.
 */
using UnityEngine;

public class SkillVO  {

    static SkillVO m_instance = null;

    private int id;
    private string skill_name;
    private string skill_my;
    private string skill_level;
    private string skill_magic;
    private string skill_detail;

    /// <summary>
    /// The object is built on first read and reused afterwards; the default constructor stays
    /// public, so other SkillVO objects can still exist beside this shared one.
    /// </summary>
    public static SkillVO Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new SkillVO();
            }
            return m_instance;
        }

    }

    public int ID
    {
        get { return id; }
        set { id = value; }
    }

    public string Name
    {
        get { return skill_name; }
        set { skill_name = value; }
    }

    public string My
    {
        get { return skill_my; }
        set { skill_my = value; }
    }


    public string Level
    {
        get { return skill_level; }
        set { skill_level = value; }
    }

    public string Magic
    {
        get { return skill_magic; }
        set { skill_magic = value; }
    }

    public string Detail
    {
        get { return skill_detail; }
        set { skill_detail = value; }
    }

}
