<tr id="ctl04_TodouhukenRow"><td><strong>_“ÞìŒ§</strong><ul></ul></td></tr>
