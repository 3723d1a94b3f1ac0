/*
 * Carries one popup message: its label text, an optional image name, an optional callback and
 * layout positions for text, image and button. Callers create it with Builder or the constructor
 * and chain the setters, each of which changes this instance and returns it. They then call
 * PostMsg, which passes the instance itself to the UI manager as the popup panel's argument. The
 * three positions keep the enum's zero value until UpdateItemPostionInfo runs.
 */
using UnityEngine;
using Ixberex;
using System;
using DG.Tweening;
namespace SydaTia.Game
{
    public class MessageCell
    {
        protected string m_lable;
        protected string m_ImgName;

        protected BerthType m_TextLablePos;
        protected BerthType m_ImgPos;
        protected BerthType m_ButtonPos;

        protected Action m_CallBack;
        protected bool m_IsForceShowImg;


        /// <summary>
        /// Written by both OnMsgPanelClosed and AppendCallBack, so whichever runs last replaces the
        /// earlier action rather than adding to it.
        /// </summary>
        public Action appendCallBack;
		public MessageCell(string msg, string imgName = "",Action callBack = null)
		{
			m_lable = msg;
            m_ImgName = imgName;
			m_CallBack = callBack;
		}
        public string lable
        {
            get { return m_lable; }
        }
        public string imgName
        {
            get { return m_ImgName; }
        }
        public Action callBack
        {
            get {return m_CallBack;}
        }
        public BerthType textLablePos 
        { 
            get { return m_TextLablePos;}
        }
        public BerthType imgPosType 
        { 
            get { return m_ImgPos;}
        }
        public BerthType buttonType 
        { 
            get { return m_ButtonPos;}
        }
        public bool isForceShowImg
        { 
            get { return m_IsForceShowImg;}
        }

        public MessageCell ResetLable(string des)
		{
            m_lable = des;
            return this;
        }
        /// <summary>
        /// The Center, Top and Bottom defaults apply only when this method is called; a message
        /// that never calls it keeps the zero-valued positions.
        /// </summary>
        public MessageCell UpdateItemPostionInfo(BerthType textPos = BerthType.Center,BerthType imgPos = BerthType.Top ,  BerthType buttonPos = BerthType.Bottom )
        {
            m_TextLablePos = textPos;
            m_ImgPos = imgPos;
            m_ButtonPos = buttonPos;
            return this;
        }
        public void PostMsg()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.PopupPanel, this);
        }

        public MessageCell OnMsgPanelClosed(Action action)
        {
            appendCallBack = action;
            return this;
        }
        public MessageCell SetForceShowImg(bool isForeceShow)
        {
            m_IsForceShowImg = isForeceShow;
            return this;
        }
        public MessageCell AppendCallBack(Action callBack)
        {
            appendCallBack = callBack;
            return this;
        }

        public static MessageCell Builder(string msg, string imgName = "", Action callBack = null)
        {
            return new MessageCell(msg, imgName, callBack);
        }
    }
}
