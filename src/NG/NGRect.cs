/*
 * Provides plain size and rectangle classes with component-wise + and -, and anchor-based
 * placement. NGGUI.Layout turns an offset rect into a position by anchoring it to a corner, edge
 * or centre of a container of a given size. The Rect overload first places a parent that way
 * within the screen area scaled by NGG.GetRatio, then anchors a child inside that parent. Right
 * and bottom anchors measure the offset inward from that edge, while centre anchors add it to the
 * centred position.
 */
using UnityEngine;

namespace NG{
	public class NGSize{
		public float width;
		public float height;
		
		public NGSize(){
			width = 0;
			height = 0;
		}
		public NGSize(float width, float height){
			this.width = width;
			this.height = height;
		}

		public static NGSize operator + (NGSize s1, NGSize s2){
			return new NGSize(s1.width + s2.width, s1.height + s2.height);
		}

		public static NGSize operator - (NGSize s1, NGSize s2){
			return new NGSize(s1.width - s2.width, s1.height - s2.height);
		}
	}
	
	public class NGRect{
		public float x;
		public float y;
		public float width;
		public float height;
		
		public NGRect(){
			x = 0;
			y = 0;
			width = 0;
			height = 0;
		}
		public NGRect(float x, float y, float width, float height){
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public static NGRect operator + (NGRect r1, NGRect r2){
			return new NGRect(r1.x + r2.x, r1.y + r2.y, r1.width + r2.width, r1.height + r2.height);
		}

		public static NGRect operator - (NGRect r1, NGRect r2){
			return new NGRect(r1.x - r2.x, r1.y - r2.y, r1.width - r2.width, r1.height - r2.height);
		}
	}
	
	public class NGGUI{
		/// <summary>
		/// Each anchor has two names with the same value, so LeftTop and LayoutLT are
		/// interchangeable; Layout compares only against the Layout* names, which covers both.
		/// </summary>
		public enum LAYOUT{
			LeftTop = 0,
			LeftCenter = 2,
			LeftBottom = 1,
			
			RightTop = 3,
			RightCenter = 5,
			RightBottom = 4,
			
			CenterTop = 6,
			CenterCenter = 7,
			CenterBottom = 8,

			LayoutLT = 0,
			LayoutLC = 2,
			LayoutLB = 1,
			
			LayoutRT = 3,
			LayoutRC = 5,
			LayoutRB = 4,
			
			LayoutCT = 6,
			LayoutCC = 7,
			LayoutCB = 8
		};
		
		public static int Add(int a, int b){
			return a + b;
		}
		
		public static int Sub(int a, int b){
			return a - b;
		}
		
		public static NGRect Layout(LAYOUT layoutType, NGRect rect, NGSize size){
			NGRect layoutRect = new NGRect();
			
			// layoutRect refers to the same object as rect, so the caller's rect has its x and y
			// overwritten and is also what gets returned; width and height stay as given.
			layoutRect = rect;
			
			// LT keeps x and y as plain offsets from the top-left corner.
			if(layoutType == LAYOUT.LayoutLT){
			}
			else if(layoutType == LAYOUT.LayoutRT){
				// 오른쪽에 딱 붙이기
				// size.width - rect.width = 화면 우측끝에서 좌측으로 이미지 가로 길이 만큼 이동한 위치
				// - rect.x = 살짝 왼쪽으로
				layoutRect.x = size.width - rect.width - rect.x;
			}
			else if(layoutType == LAYOUT.LayoutLB){
				// Bottom anchoring: with size.height 640, rect.height 100 and rect.y 20, y becomes
				// 640 - 100 - 20 = 520.
				layoutRect.y = size.height - rect.height - rect.y;
			}
			else if(layoutType == LAYOUT.LayoutRB){
				layoutRect.x = size.width - rect.width - rect.x;
				layoutRect.y = size.height - rect.height - rect.y;
			}
			else if(layoutType == LAYOUT.LayoutCT){
				// size.width * 0.5f - rect.width * 0.5 : 좌측기준 사이즈에서 img 사이즈 만큼 좌로 이동 (이미지 길이의 절반값)
				layoutRect.x = (size.width - rect.width) * 0.5f + rect.x;
			}
			else if(layoutType == LAYOUT.LayoutCC){
				// Centring: with size.width 960, rect.width 100 and rect.x 10, x becomes (960 -
				// 100) * 0.5 + 10 = 440.
				layoutRect.x = (size.width - rect.width) * 0.5f + rect.x;
				layoutRect.y = (size.height - rect.height) * 0.5f + rect.y;
			}
			else if(layoutType == LAYOUT.LayoutCB){
				layoutRect.x = (size.width - rect.width) * 0.5f + rect.x;
				layoutRect.y = size.height - rect.height - rect.y;
			}
			else if(layoutType == LAYOUT.LayoutLC){
				layoutRect.y = (size.height - rect.height) * 0.5f + rect.y;
			}
			else if(layoutType == LAYOUT.LayoutRC){
				layoutRect.x = size.width - rect.width - rect.x;
				layoutRect.y = (size.height - rect.height) * 0.5f + rect.y;
			}
			
			return layoutRect;
		}
		
		//부모운영체계가 부모rect, 부모롤펑리인 경우 자식레이아웃과 자식 rect의 상대위치 구하기
		public static Rect Layout(LAYOUT layoutParent, Rect rectParent, LAYOUT layout, Rect rectChild){
			// Anchors the parent inside the screen area in design units (screen size divided by
			// NGG.GetRatio); with LayoutLT the parent rect comes back unchanged.
			Rect rect = Layout(layoutParent, rectParent, new NGSize(Screen.width/NGG.GetRatio(), Screen.height/NGG.GetRatio()));
			// The child keeps its own width and height; only its x and y are derived.
			Rect rectResult = new Rect(0, 0, rectChild.width, rectChild.height);
			
			if(layout == LAYOUT.LayoutLT){
				rectResult.x = rect.x + rectChild.x;
				rectResult.y = rect.y + rectChild.y;
			}
			else if(layout == LAYOUT.LayoutLC){
				rectResult.x = rect.x + rectChild.x;
				rectResult.y = rect.y + (rect.height - rectChild.height) * 0.5f + rectChild.y;
			}
			else if(layout == LAYOUT.LayoutLB){
				rectResult.x = rect.x + rectChild.x;
				rectResult.y = rect.y + rect.height - rectChild.height - rectChild.y;
			}
			else if(layout == LAYOUT.LayoutRT){
				rectResult.x = rect.x + rect.width - rectChild.width - rectChild.x;
				rectResult.y = rect.y + rectChild.y;
			}
			else if(layout == LAYOUT.LayoutRC){
				rectResult.x = rect.x + rect.width - rectChild.width - rectChild.x;
				rectResult.y = rect.y + (rect.height - rectChild.height) * 0.5f + rectChild.y;
			}
			else if(layout == LAYOUT.LayoutRB){
				// Example: a parent at x 100 with width 400 and a child of width 50 with x 10 give
				// 100 + 400 - 50 - 10 = 440, so the child's right edge sits 10 inside the
				// parent's.
				rectResult.x = rect.x + rect.width - rectChild.width - rectChild.x;
				rectResult.y = rect.y + rect.height - rectChild.height - rectChild.y;
			}
			else if(layout == LAYOUT.LayoutCT){
				rectResult.x = rect.x + (rect.width - rectChild.width) * 0.5f + rectChild.x;
				rectResult.y = rect.y + rectChild.y;
			}
			else if(layout == LAYOUT.LayoutCC){
				rectResult.x = rect.x + (rect.width - rectChild.width) * 0.5f + rectChild.x;
				rectResult.y = rect.y + (rect.height - rectChild.height) * 0.5f + rectChild.y;
			}
			else if(layout == LAYOUT.LayoutCB){
				rectResult.x = rect.x + (rect.width - rectChild.width) * 0.5f + rectChild.x;
				rectResult.y = rect.y + rect.height - rectChild.height - rectChild.y;
			}
			
			return rectResult;
		}
		
		/// <summary>
		/// Wraps the Rect in a new NGRect, so the in-place update of the NGRect overload never
		/// reaches the caller's value, then copies the result back.
		/// </summary>
		private static Rect Layout(LAYOUT layout, Rect rect, NGSize size){
			NGRect r = Layout(layout, new NGRect(rect.x, rect.y, rect.width, rect.height), size);
			return new Rect(r.x, r.y, r.width, r.height);
		}
	}
}
