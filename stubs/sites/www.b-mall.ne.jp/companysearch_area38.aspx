<tr id="ctl04_TodouhukenRow"><td><strong>ˆ¤•QŒ§</strong><ul></ul></td></tr>
