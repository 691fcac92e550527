/*
 * Draws a scrollable grid of image buttons with immediate-mode GUI, one per custom style in
 * optionsSkin, and turns single touches into dragging, flick inertia and taps. OnGUI lays out the
 * window and DoWindow places the buttons in a scroll view. Update reads the touch, moves
 * scrollBarPosition and sends a tapped index to listener as IndexRecieved. Inspector sizes pass
 * through AppController.getMWidth and getMHeight before use, and both OnGUI and Update pause while
 * AppController.isDialogue is set.
 */
using UnityEngine;

public class FruitsScroller : MonoBehaviour 
{
	public enum ORIENTATION { VERTICAL, HORIZONTAL }
	
	public GUISkin optionsSkin;
	public GUIStyle rowSelectedStyle;
	
	public int lockerId;
	public int scrollerId;
	public ORIENTATION orientation;			
	
	/// <summary>
	/// Seconds over which a flick's speed falls linearly to zero after release.
	/// </summary>
	public float inertiaDuration = 0.75f;	
	public Vector2 windowPosition;
	public Vector2 windowSize;
	public Vector2 listPadding;
	public Vector2 buttonMargin;
	public float itemSizeFactor = 1.0f;
	/// <summary>
	/// Items per row in a vertical list or per column in a horizontal one; DoWindow turns 0 into 1.
	/// </summary>
	public int parallelItems = 1;	

	public Vector2 scrollBarPosition;
	
	public GameObject[] subItemsArray;
	
	public GameObject listener;
	
	public bool isItemsLock = false;
	

	/// <summary>
	/// Item under a touch that began in the list; -1 means no tap is pending, and a drag of more
	/// than 5 pixels clears it.
	/// </summary>
	private int selectedItemIndex = -1;
	private int totalItems;	    		
	private float scrollVelocity;
	private float timeTouchPhaseEnded;
	private float previousDelta;
	/// <summary>
	/// Flick strength from the last move, one of 0, ±1, ±2 or ±3 depending on the size of the frame
	/// delta.
	/// </summary>
	private int direction= 0;

	/// <summary>
	/// Grid size in items, with x as columns and y as rows; DoWindow sets it and TouchToRowIndex
	/// reads it.
	/// </summary>
	private Vector2 itemsIn_axis;	
	private Vector2 itemSize;
	
	private Rect windowRect;
	private Vector2 listVisibleInWindowSize;	
	
	private Rect rBtn;
	private Rect rLock;
	

	void Start()
	{
		// With isItemsLock the last custom style is left out of the items. Every item takes the
		// size of the first style's background texture, scaled to the screen and then by
		// itemSizeFactor.
		if(isItemsLock)
			totalItems = optionsSkin.customStyles.Length-1;
		else
		    totalItems = optionsSkin.customStyles.Length;		
		
		itemSize.x = AppController.getMWidth(optionsSkin.customStyles[0].normal.background.width);
		itemSize.y = AppController.getMHeight(optionsSkin.customStyles[0].normal.background.height);
		
		itemSize.x = itemSize.x * itemSizeFactor;
		itemSize.y = itemSize.y * itemSizeFactor;
		
		
		
	}
	
	void Update()
	{		
		if(!AppController.isDialogue)
		{
		// Without exactly one touch, a pending tap is dropped and any flick keeps running, its
		// speed falling linearly over inertiaDuration. For example, with 0.75, at 0.375 s after
		// release t is 0.5 and the list moves at half speed.
		if (Input.touchCount != 1)
		{
			selectedItemIndex = -1;
			
			if (scrollVelocity != 0.0f)
			{
				float t = Time.time;
				t = t - timeTouchPhaseEnded;
				t /= inertiaDuration;					
				float v = Mathf.Lerp(scrollVelocity, 0.0f, t);	
				
				if(orientation == ORIENTATION.VERTICAL)
					scrollBarPosition.y += v * Time.deltaTime;
				else
					scrollBarPosition.x -= v * Time.deltaTime;	
				
				if (t >= 1.0f)
				    scrollVelocity = 0.0f;			
			}						
			return;
		}
	
		Touch touch = Input.touches[0];		
		
		bool bInsideList = IsTouchInsideList(touch.position);		
		
		if (touch.phase == TouchPhase.Began && bInsideList)
		{			
			selectedItemIndex = TouchToRowIndex(touch.position);
			previousDelta = 0;
			scrollVelocity = 0;
		}
		else if((touch.phase == TouchPhase.Canceled)||(!bInsideList))
		{
			selectedItemIndex = -1;
			previousDelta = 0;
		}
		else if(touch.phase == TouchPhase.Moved && bInsideList)
		{
			
			if(orientation == ORIENTATION.VERTICAL)
			{
				// Moves of 5 pixels or less per frame neither scroll nor cancel the tap, so a
				// slightly shaky press still selects.
				if(touch.deltaPosition.y > 5.0f || touch.deltaPosition.y < -5.0f)
				{
					selectedItemIndex = -1;				
					previousDelta = touch.deltaPosition.y;					
					scrollBarPosition.y += touch.deltaPosition.y;							
				}
				
				
				
				// The checks below run in order and later ones win: a delta of 80 passes >20 then
				// >70 and ends at 3, -20 gives -2, and exactly 20 matches none and keeps the
				// previous value.
				if(touch.deltaPosition.y ==0.0f)
				{
					direction = 0;
				}	
				if(touch.deltaPosition.y < 20.0f)
				{
					if(touch.deltaPosition.y>0.0f)
					{
						
						direction = 1;
					}
				}
				if(touch.deltaPosition.y >20.0f)
				{
					
					direction = 2;
				}
				if(touch.deltaPosition.y >70.0f)
				{
					
					direction = 3;
				}
				if(touch.deltaPosition.y < 0.0f)
				{
					
					if(touch.deltaPosition.y> -20.0f)
					{
						
						direction = -1;
					}
				}	
				if(touch.deltaPosition.y <= -20.0f )
				{
					
					direction = -2;
				}	
				if(touch.deltaPosition.y < -70.0f )
				{
					
					direction = -3;
				}	
											
			}
			else
			{
				// These are the same thresholds on x, with the scroll sign reversed so the content
				// still follows the finger.
				if(touch.deltaPosition.x > 5.0f || touch.deltaPosition.x < -5.0f)
				{
					selectedItemIndex = -1;				
					previousDelta = touch.deltaPosition.x;					
					scrollBarPosition.x -= touch.deltaPosition.x;							
				}
				
				
				
				if(touch.deltaPosition.x ==0.0f)
				{
					direction = 0;
				}	
				if(touch.deltaPosition.x < 20.0f)
				{
					if(touch.deltaPosition.x>0.0f)
					{
						
						direction = 1;
					}
				}
				if(touch.deltaPosition.x >20.0f)
				{
					
					direction = 2;
				}
				if(touch.deltaPosition.x >70.0f)
				{
					
					direction = 3;
				}
				if(touch.deltaPosition.x < 0.0f)
				{
					
					if(touch.deltaPosition.x> -20.0f)
					{
						
						direction = -1;
					}
				}	
				if(touch.deltaPosition.x <= -20.0f )
				{
					
					direction = -2;
				}	
				if(touch.deltaPosition.x < -70.0f )
				{
					
					direction = -3;
				}	
				
				
				
			}
		}
		else if(touch.phase == TouchPhase.Ended && bInsideList)
		{
			// A pending index means every move since the touch began stayed within 5 pixels per
			// frame, so the release counts as a tap; the scroll state is then cleared.
			if (selectedItemIndex > -1) 
			{			
				
				Debug.Log("Player selected row " + selectedItemIndex);
				
				if(AppController.isMusic)
					AppController.ClickSound();
				onItemClicked(selectedItemIndex);
				scrollVelocity = 0;
				previousDelta = 0;
				direction=0;
				selectedItemIndex = -1;
			}
			else
			{	
				// Otherwise the release starts a flick of 15 per direction step divided by
				// touch.deltaTime. For example, direction 2 with deltaTime 0.02 gives 1500, which
				// then decays from timeTouchPhaseEnded.
				scrollVelocity = direction*15/touch.deltaTime;
				
				
				timeTouchPhaseEnded = Time.time;
			}
	
		}
		}	
	}
	
	void OnGUI()
	{
		if(!AppController.isDialogue)
	    {
		
			// The window rect and visible size are kept in fields for DoWindow and
			// IsTouchInsideList; the visible area is the window less listPadding on each side.
			windowRect = new Rect(AppController.getMWidth(windowPosition.x), AppController.getMHeight(windowPosition.y), AppController.getMWidth(windowSize.x), AppController.getMHeight(windowSize.y));
			
			listVisibleInWindowSize = new Vector2(windowRect.width - 2.0f * AppController.getMWidth(listPadding.x), windowRect.height - 2.0f * AppController.getMHeight(listPadding.y));
						
			GUI.Window(scrollerId, windowRect, DoWindow, string.Empty, rowSelectedStyle);
		}
	}
	
	private void DoWindow(int windowID)
	{
			Rect rSubWindow = new Rect(AppController.getMWidth(listPadding.x), AppController.getMHeight(listPadding.y),
			                           listVisibleInWindowSize.x, listVisibleInWindowSize.y);
			

			if(parallelItems == 0)
				parallelItems = 1;
			
			int rows = 0;
			int currentParallelIndex = 0;
			
			// Rows are totalItems over parallelItems rounded up, so 11 items at 2 per row give 6;
			// a horizontal list swaps the axes.
			if(totalItems % parallelItems == 0)
				rows = totalItems / parallelItems;
			else
				rows = totalItems / parallelItems + 1;
			
			if(orientation == ORIENTATION.HORIZONTAL)
			{
				itemsIn_axis.x = rows;
				itemsIn_axis.y = parallelItems;
			}
			else
			{
				itemsIn_axis.x = parallelItems;
				itemsIn_axis.y = rows;
			}
			
			Vector2 contentSize;
			contentSize.x = itemsIn_axis.x * (itemSize.x + AppController.getMWidth(buttonMargin.x));
			contentSize.y = itemsIn_axis.y * (itemSize.y + AppController.getMHeight(buttonMargin.y));
			
			Rect rContent = new Rect(0, 0, contentSize.x, contentSize.y);
			
			scrollBarPosition = GUI.BeginScrollView(rSubWindow, scrollBarPosition,rContent, false, false);
			
			//init item rect
			rBtn = new Rect(AppController.getMWidth(buttonMargin.x), AppController.getMHeight(buttonMargin.y), itemSize.x, itemSize.y);
		
			//Init Lock Positions
			if(isItemsLock)
				rLock = new Rect(AppController.getMWidth(buttonMargin.x-40.0f)+ rBtn.width/2,AppController.getMHeight(buttonMargin.y-60.0f) + rBtn.height/2, AppController.getMWidth(80.0f), AppController.getMWidth(120.0f));
		
			// Item i lands at column i mod itemsIn_axis.x and row i div itemsIn_axis.x, the
			// mapping TouchToRowIndex reverses. Only buttons overlapping the visible horizontal
			// range are drawn, and their click results are not read, because selection comes from
			// Update.
			for (int i=0; i<totalItems; i++)
			{				
					if(rBtn.xMax >= scrollBarPosition.x && rBtn.xMin <= scrollBarPosition.x + rSubWindow.width)
					{
						GUI.Button(rBtn, string.Empty,optionsSkin.customStyles[i]);
						
					}					
				currentParallelIndex = (int)(i % itemsIn_axis.x);
				
				if(currentParallelIndex < itemsIn_axis.x-1)
				{
					rBtn.x += itemSize.x + AppController.getMWidth(buttonMargin.x);
					if(isItemsLock)
						rLock.x += itemSize.x + AppController.getMWidth(buttonMargin.x);
				}
				else
				{
					rBtn.x = AppController.getMWidth(buttonMargin.x);
			 		rBtn.y += itemSize.y + AppController.getMHeight(buttonMargin.y);
					if(isItemsLock)
					{
						rLock.x = AppController.getMWidth(buttonMargin.x-40.0f)+ rBtn.width/2;
						rLock.y += itemSize.y + AppController.getMHeight(buttonMargin.y);
					}
				}										
			}
			GUI.EndScrollView();		
	
	}
	
	private int TouchToRowIndex(Vector2 touchPos)
	{
		int itemIndex = -1;
		int itemParallelIndex = -1;
		
		// Touch y runs up from the screen bottom, so it is flipped to GUI space, moved by the
		// scroll offset and the window and list insets, then divided by item size plus margin to
		// get a row; x gives the column the same way.
		float vertVal = Screen.height - touchPos.y;
		          vertVal += scrollBarPosition.y;
		//This removes window padding
		          vertVal -= AppController.getMHeight(windowPosition.y);
		//This removes list pading
		          vertVal -= AppController.getMHeight(listPadding.y);
		         
		  //(Button Size + MArgin) in Vertical
		itemIndex = Mathf.FloorToInt(vertVal / (itemSize.y + AppController.getMHeight(buttonMargin.y)));
		        
		float horizVal = touchPos.x;
		          horizVal += scrollBarPosition.x;
		          //This removes window padding
		          horizVal -= AppController.getMWidth(windowPosition.x);
		          //This removes list pading
		          horizVal -= AppController.getMWidth(listPadding.x);
		          
		  //(Button Size + MArgin) in Horizonatl
		itemParallelIndex = Mathf.FloorToInt(horizVal / (itemSize.x + AppController.getMWidth(buttonMargin.x)));
		                               
		// Clamped to the grid; an empty slot past the last item gives -1.
		itemIndex = Mathf.Min(itemIndex, (int)itemsIn_axis.y-1);
		itemParallelIndex = Mathf.Min(itemParallelIndex, (int)itemsIn_axis.x-1);
		
		// Row and column give the layout index; for example, row 2, column 1 in a 3-column grid
		// gives 7.
		itemIndex = (itemIndex*(int)itemsIn_axis.x)+itemParallelIndex;
		return itemIndex < totalItems ? itemIndex : -1;
		
	}
	
	private bool IsTouchInsideList(Vector2 touchPos)
	{		
		Vector2 v2TouchPosition;
		
		// The touch is flipped to GUI y and tested against the padded list area inside windowRect,
		// which OnGUI fills, so this needs OnGUI to have run first.
		if(orientation == ORIENTATION.VERTICAL)
			v2TouchPosition = new Vector2(touchPos.x, Screen.height - touchPos.y);
		else
			v2TouchPosition = new Vector2(touchPos.x, Screen.height - touchPos.y);
		
		Rect rVisibleList = new Rect(AppController.getMWidth(listPadding.x) + windowRect.x,
		                       AppController.getMHeight(listPadding.y) + windowRect.y, 
		                       listVisibleInWindowSize.x ,
		                       listVisibleInWindowSize.y);
				
		return rVisibleList.Contains(v2TouchPosition);
	}
	
	
	void onItemClicked(int itemIndex) 
	{
		// SendMessage calls IndexRecieved on every component of listener that defines it, such as
		// FruitsListener.
		listener.SendMessage("IndexRecieved", itemIndex);
	}
}
