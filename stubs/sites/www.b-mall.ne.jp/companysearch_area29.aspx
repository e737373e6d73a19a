<tr id="ctl04_TodouhukenRow"><td><strong>“Þ—ÇŒ§</strong><ul></ul></td></tr>
